using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as their scene files would: each object with the game's
/// scripts, every field a script reads wired as the inspector would, and the buttons wired to their
/// handlers. The menu is build index 0 and 1, the race "DemoAndroid" index 2.
/// </summary>
public static class Scenes
{
    /// <summary>Each button and the handler it is wired to, with the int a handler takes.</summary>
    public static readonly List<(GameObject button, MonoBehaviour target, string method, int arg)> Wired =
        new List<(GameObject, MonoBehaviour, string, int)>();

    /// <summary>
    /// Build indices 0 and 1 both build the menu.
    /// </summary>
    public static void Register()
    {
        Host.Scene(0, "Menu", Menu);
        Host.Scene(1, "Menu", Menu);
        Host.Scene(2, "DemoAndroid", Race);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        // The parent is set before SetActive, so active is the object's own flag; a child of an
        // off parent is still off in the hierarchy.
        var o = new GameObject(name);
        if (parent) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    static GameObject Button(string name, GameObject parent, bool interactable = true)
    {
        var o = Obj(name, parent);
        // The Image comes first, since Button.image here looks up the Image on the same object.
        o.AddComponent<Image>();
        o.AddComponent<Button>().interactable = interactable;
        return o;
    }

    static Button Tap(string name, GameObject parent, MonoBehaviour target, string method, int arg = 0, bool interactable = true)
    {
        var o = Button(name, parent, interactable);
        // Each Tap adds one wiring; a button may be wired several times, as the brake and the ad
        // button are.
        Wired.Add((o, target, method, arg));
        return o.GetComponent<Button>();
    }

    /// <summary>
    /// A blank asset holding only its name, which the snapshot shows for sprites, textures, splats
    /// and the skybox.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    static GameObject Trigger(string name)
    {
        var o = Obj(name);
        o.AddComponent<BoxCollider>().isTrigger = true;
        return o;
    }

    static void Menu()
    {
        // Drops wirings whose button tests false, as Unity's destroyed objects do, so Wired keeps
        // only the loaded scene's buttons.
        Wired.RemoveAll(w => !w.button);
        Obj("SoundManager").AddComponent<SoundManager>();
        var sound = Obj("SoundUi").AddComponent<SoundOnOffUi>();
        var ui = Obj("MainUi").AddComponent<MainUiControl>();
        var quit = Obj("QuitUi").AddComponent<QuitScript>();
        var canvas = Obj("Canvas");

        var modes = ui.MODCANVAS = Obj("ModCanvas", canvas);
        Tap("FreeMode", modes, ui, "FreeMod");
        Tap("ChampionMode", modes, ui, "ChampionMod");
        Tap("RateUs", modes, ui, "RateUs");
        Tap("More", modes, ui, "More");
        Tap("Shop", modes, ui, "ShopBtn");
        Tap("Quit", modes, quit, "quitClick");
        Tap("Music", modes, quit, "OnLevelSound");
        sound.SoundOnSprite = Art<Sprite>("SoundOn");
        sound.SoundOffSprite = Art<Sprite>("SoundOff");
        sound.SoundButton = Tap("SoundButton", modes, sound, "SoundOnOffSprite").gameObject;

        var picker = ui.TruckSelection = Obj("TruckSelection", canvas);
        ui.Truck1 = Obj("Truck1", picker);
        ui.Truck2 = Obj("Truck2", picker);
        ui.Truck3 = Obj("Truck3", picker);
        ui.Truck4 = Obj("Truck4", picker);
        ui.Lock = Obj("Lock", picker);
        ui.Nextt = Tap("Next", picker, ui, "Next");
        // Back starts untappable.
        ui.BackB = Tap("Back", picker, ui, "Back", interactable: false);
        ui.Selectt = Tap("Select", picker, ui, "Select");

        var levels = ui.levelSelect = Obj("LevelSelect", canvas);
        var handler = levels.AddComponent<LEvelHandler>();
        handler.Lock = Art<Sprite>("Lock");
        var panels = new GameObject[10];
        for (var i = 0; i < 10; i++)
        {
            // Every level button calls level1 with its number, 1 to 10, so "LEvelHandler.level1:3"
            // taps Level3; only Level1 starts tappable, and the others carry a LockImage.
            panels[i] = Tap("Level" + (i + 1), levels, handler, "level1", i + 1, i == 0).gameObject;
            if (i > 0) Obj("LockImage", panels[i]);
        }
        (handler.Lev1, handler.Lev2, handler.Lev3, handler.Lev4, handler.Lev5) = (panels[0], panels[1], panels[2], panels[3], panels[4]);
        (handler.Lev6, handler.Lev7, handler.Lev8, handler.Lev9, handler.Lev10) = (panels[5], panels[6], panels[7], panels[8], panels[9]);
        Tap("NextLevels", levels, handler, "NextClick");
        Tap("BackLevels", levels, handler, "BackClick");
        Tap("BackToModes", levels, ui, "Backk");

        // Both scripts share one Loading object.
        ui.Loading = handler.Loading = Obj("Loading", canvas);
        // The shop panel starts off, while the quit panel starts on.
        ui.shop = Obj("ShopPanel", canvas, false);
        Tap("ShopBack", ui.shop, ui, "ShopbackBtn");
        quit.quit = Obj("QuitPanel", canvas);
        Tap("Yes", quit.quit, quit, "YesClick");
        Tap("No", quit.quit, quit, "NoClick");
        Tap("OurGame1", quit.quit, quit, "AddClick");
        Tap("OurGame2", quit.quit, quit, "Add");
        quit.LevelSound = Obj("LevelSound");

        var showroom = Obj("Showroom");
        var camera = Obj("MenuCamera");
        camera.transform.position = new Vector3(0, 3, -10);
        camera.AddComponent<CameraScript>().target = showroom;
        Obj("TurnCamera").AddComponent<CameraRotate>();
        Obj("Bus").AddComponent<busRot>();
    }

    static void Race()
    {
        Wired.RemoveAll(w => !w.button);
        // The first sky is both the current skybox and scene.SkyBox.
        var sky = Art<Material>("Sky");
        RenderSettings.skybox = sky;
        var scene = Obj("SceneControl").AddComponent<SceneControl>();
        var hud = Obj("Hud");
        var complete = Obj("LevelComplete", hud);
        var failed = Obj("LevelFailed", hud);
        var lap = Obj("Lap", hud).AddComponent<Text>();
        var position = Obj("Position", hud).AddComponent<Text>();
        var adButton = Button("WatchAd", complete);

        var waypoints = scene.wayPoints = Obj("WayPoints");
        var container = waypoints.AddComponent<RCCAIWaypointsContainer>();
        // Four corners of a 200-unit square in driving order, ending at the origin.
        var corners = new[] { new Vector3(0, 0, 200), new Vector3(200, 0, 200), new Vector3(200, 0, 0), new Vector3(0, 0, 0) };
        for (var i = 0; i < corners.Length; i++)
        {
            var w = Obj("Waypoint" + i, waypoints);
            w.transform.position = corners[i];
            container.waypoints.Add(w.transform);
        }

        var trucks = new GameObject[4];
        var cameras = new GameObject[4];
        for (var i = 0; i < 4; i++)
        {
            var t = trucks[i] = Obj("Truck" + (i + 1));
            // Player.Truck finds the player's truck by this tag.
            t.tag = "Truck";
            // Trucks stand 3 apart at x -4, -1, 2 and 5 on z -10; the AI line up behind them on z
            // -20.
            t.transform.position = new Vector3(-4 + 3 * i, 0, -10);
            t.AddComponent<Rigidbody>();
            t.AddComponent<BoxCollider>();
            var wheel = Obj("FrontLeftWheel", t);
            wheel.transform.localPosition = new Vector3(-1, 0.4f, 1.6f);
            t.AddComponent<RCCCarControllerV2>().FrontLeftWheelCollider = wheel.AddComponent<WheelCollider>();
            var player = t.AddComponent<PlayerPosition>();
            (player.LevelComplete, player.LevelFailed, player.Lapp, player.pos) = (complete, failed, lap, position);
            // The ad button is wired once per truck; Player reaches only the one whose truck is
            // active.
            Wired.Add((adButton, player, "AdsUinty", 0));
            cameras[i] = Obj("Truck" + (i + 1) + "Cam");
            Obj("Minimap", cameras[i]).AddComponent<TargetMinimap>().Target = t.transform;
        }
        (scene.Truck1, scene.Truck2, scene.Truck3, scene.Truck4) = (trucks[0], trucks[1], trucks[2], trucks[3]);
        (scene.Truck1CAm, scene.Truck2Cam, scene.Truck3Cam, scene.Truck4Cam) = (cameras[0], cameras[1], cameras[2], cameras[3]);

        var ai = new GameObject[4];
        for (var i = 0; i < 4; i++)
        {
            ai[i] = Obj("AI" + (i + 1));
            ai[i].tag = "Vehicl";
            ai[i].transform.position = new Vector3(-4 + 3 * i, 0, -20);
            ai[i].AddComponent<RCCAICarController>();
        }
        (scene.AI1, scene.AI2, scene.AI3, scene.AI4) = (ai[0], ai[1], ai[2], ai[3]);
        scene.BreakZones = Obj("BreakZones");
        scene.TempraryCamera = Obj("TemporaryCamera");

        scene.RoadMaterial = Art<Material>("Road");
        // The road draws scene.RoadMaterial itself, so the texture SceneControl sets on it shows
        // as the road's texture.
        Obj("Road").AddComponent<Renderer>().material = scene.RoadMaterial;
        (scene.SkyBox, scene.SkyBox2, scene.SkyBox3) = (sky, Art<Material>("Sky2"), Art<Material>("Sky3"));
        (scene.Green, scene.Snow, scene.OffRoad, scene.GreenOffroad) = (Art<Texture>("Green"), Art<Texture>("Snow"), Art<Texture>("OffRoad"), Art<Texture>("GreenOffroad"));
        // One pair of splat textures per road look; SceneControl picks a set by the saved level.
        scene.tex0 = new[] { Art<Texture2D>("Grass"), Art<Texture2D>("Dirt") };
        scene.tex1 = new[] { Art<Texture2D>("SnowGround"), Art<Texture2D>("Ice") };
        scene.tex2 = new[] { Art<Texture2D>("Mud"), Art<Texture2D>("Rock") };
        scene.tex3 = new[] { Art<Texture2D>("GrassMud"), Art<Texture2D>("Gravel") };
        scene.Terrainn = Obj("Terrain").AddComponent<Terrain>();
        scene.Terrainn.terrainData = Art<TerrainData>("TerrainData");
        var curbs = Obj("Curbs");
        curbs.AddComponent<Renderer>().material = Art<Material>("CurbMaterial");
        var road = curbs.AddComponent<RoadTextures>();
        (road.REdBlack, road.Black) = (Art<Texture>("RedBlack"), Art<Texture>("Black"));

        var timer = Obj("Timer").AddComponent<TimerScript>();
        timer.CountDown = Obj("CountDown", hud).AddComponent<GUIText>();
        timer.Particlee = Obj("Particles");

        var play = Obj("PlayUi").AddComponent<PLayUi>();
        play.PauseCanvas = Obj("PauseCanvas");
        play.NextCanvas = Obj("NextCanvas");
        Tap("Pause", hud, play, "Pause");
        Tap("Play", play.PauseCanvas, play, "Play");
        Tap("Restart", play.PauseCanvas, play, "Restart");
        Tap("Home", play.PauseCanvas, play, "Home");
        // Home and Restart repeat under different panels; their paths keep them apart.
        Tap("Next", complete, play, "next");
        Tap("Home", complete, play, "Home");
        Tap("Restart", failed, play, "Restart");
        Tap("Home", failed, play, "Home");

        var control = Obj("ControlUi").AddComponent<playui>();
        (control.Steering, control.Tilt, control.Arrows) = (Art<Sprite>("Steering"), Art<Sprite>("Tilt"), Art<Sprite>("Arrows"));
        control.ChangeControlButton = Tap("ControlButton", hud, control, "ChangeControl");
        // The control button starts showing the Steering sprite.
        control.ChangeControlButton.image.sprite = control.Steering;

        var cockpit = Obj("CamHandl").AddComponent<CamHandl>();
        cockpit.CockPitImage = Obj("CockpitImage", hud);
        scene.CamButton = Tap("CamButton", hud, cockpit, "Click").gameObject;

        var pedals = Obj("Pedals", hud);
        var anim = pedals.AddComponent<animHandl>();
        anim.Anim = pedals.AddComponent<Animator>();
        // Accelerator and brake each take their press and release handlers on one button, and the
        // brake is also wired to Rightclick.
        var accelerator = Tap("Accelerator", pedals, anim, "PointerDown").gameObject;
        Wired.Add((accelerator, anim, "PointerUp", 0));
        var brake = Tap("Brake", pedals, anim, "LPointerDown").gameObject;
        Wired.Add((brake, anim, "LPointerUp", 0));
        Wired.Add((brake, anim, "Rightclick", 0));

        // The checkpoints chain: the first knows the second, the second the last, and the last
        // points back to the second.
        var first = Trigger("Checkpoint1");
        var second = Trigger("Checkpoint2");
        var last = Trigger("Checkpoint3");
        var firstCollider = first.AddComponent<FirstColi>();
        (firstCollider.Collider1, firstCollider.LevelComplete) = (second, complete);
        second.AddComponent<secndCollider>().Collider1 = last;
        var lastCollider = last.AddComponent<LastColli>();
        (lastCollider.LEvelComplet, lastCollider.SencndColi) = (complete, second);
        Trigger("FinishLine").AddComponent<LevelComplet>();
        var light = Obj("DirectionalLight").AddComponent<Light>();
        light.intensity = 0.6f;
        Trigger("Tunnel").AddComponent<LightHandler>().DirectionalLight = light;
        Trigger("Gate").AddComponent<ChainHandler>();
    }
}
