using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the menu, runs the player loop and does a player's actions, each
/// followed by the frames it takes, then tells what a player would now see.
/// </summary>
public static class Player
{
    /// <summary>One frame of the player loop, in seconds (a power of two, so time adds up exactly).</summary>
    public const float Frame = 1f / 32;
    /// <summary>
    /// Run when no arguments are given. A plain action is "Type.method"; ":n" passes the handler's
    /// int, "wait:s" runs s seconds of frames and "drive:n" moves the truck n waypoints.
    /// </summary>
    static readonly string[] Session =
    {
        "SoundOnOffUi.SoundOnOffSprite", "MainUiControl.ChampionMod", "MainUiControl.Select", "LEvelHandler.level1:1",
        "wait:3", "wait:13", "drive:8", "PLayUi.next",
    };
    /// <summary>
    /// The last snapshot, so each report lists only what changed since.
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();
    /// <summary>
    /// Error lines already reported, kept for the whole run so each shows once.
    /// </summary>
    static readonly HashSet<string> errors = new HashSet<string>();
    /// <summary>
    /// How many of Host.Said's lines have been reported so far.
    /// </summary>
    static int said;

    public static void Main(string[] args)
    {
        Start();
        Console.WriteLine("start");
        Print(Report());
        foreach (var action in args.Length > 0 ? args : Session)
        {
            Console.WriteLine("> " + action);
            Print(Do(action));
        }
    }

    static void Print(List<string> lines) => lines.ForEach(l => Console.WriteLine("  " + l));

    /// <summary>A first launch: nothing saved, the game's statics cleared, the menu's first frame run.</summary>
    public static void Start()
    {
        Host.Reset();
        // The game keeps these in statics, which outlive a scene load, so they are cleared for a
        // fresh launch.
        SoundManager.SoundInstance = null;
        SceneControl.CountFinish = false;
        PLayUi.IsClick = false;
        seen = new Dictionary<string, string>();
        errors.Clear();
        said = 0;
        Scenes.Register();
        Host.Load(0);
        Run(1);
    }

    /// <summary>Does one action and returns what changed for the player.</summary>
    public static List<string> Do(string action)
    {
        var colon = action.IndexOf(':');
        var verb = colon < 0 ? action : action.Substring(0, colon);
        var arg = colon < 0 ? null : action.Substring(colon + 1);
        var lines = new List<string>();
        switch (verb)
        {
            case "wait":
                // Seconds become whole frames: "wait:3" is 96 frames, "wait:0.01" rounds to none.
                // A missing argument makes the parse throw.
                Run((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Frame));
                break;
            case "drive":
                Drive(int.Parse(arg), lines);
                break;
            case "enter":
                var truck = Truck();
                var trigger = Host.Objects.FirstOrDefault(o => o.name == arg);
                if (truck == null || trigger == null || !Host.Enter(truck, trigger)) lines.Add(arg + " takes no truck now");
                Run(2);
                break;
            default:
                // Without ":n" the handler gets 0, the same int Tap wires by default.
                var n = arg == null ? 0 : int.Parse(arg);
                // A handler is reached only through a button that is on, whose target's object is
                // on and that is not marked untappable; an object with no Button counts as
                // tappable. Where several entries share a button, the first live one wins, so the
                // race's ad button reaches only the active truck.
                var wired = Scenes.Wired.FirstOrDefault(w => w.target && w.target.GetType().Name + "." + w.method == verb && w.arg == n
                    && w.target.gameObject.activeInHierarchy && w.button.activeInHierarchy && w.button.GetComponent<Button>()?.interactable != false);
                // No match leaves the default tuple, whose button is null.
                if (wired.button == null) lines.Add("no button for " + action + " can be tapped now");
                else Host.Send(wired.target, wired.method, n);
                Run(2);
                break;
        }
        return Report(lines);
    }

    static void Run(int frames)
    {
        for (var i = 0; i < frames; i++) Host.Frame(Frame);
    }

    /// <summary>The player's truck: the one active object tagged Truck.</summary>
    static GameObject Truck() => GameObject.FindGameObjectsWithTag("Truck").FirstOrDefault();

    /// <summary>Takes the player's truck to each next waypoint in turn; a frozen truck stays.</summary>
    static void Drive(int count, List<string> lines)
    {
        var player = Truck()?.GetComponent<PlayerPosition>();
        var container = UnityEngine.Object.FindObjectOfType(typeof(RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;
        if (player == null || !container)
            lines.Add("no race to drive in");
        else if (player.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None)
            lines.Add(player.gameObject.name + " is frozen");
        else
            for (var i = 0; i < count; i++)
            {
                // currentWaypoint is read afresh each step, so the truck only gets further as the
                // game moves it on during the frame after.
                player.transform.position = container.waypoints[player.currentWaypoint].position;
                Run(1);
            }
        // This frame runs even when nothing was driven.
        Run(1);
    }

    /// <summary>
    /// Names joined by slashes from the root; two objects with one name under one parent share a
    /// path, and Find returns the first.
    /// </summary>
    public static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    public static GameObject Find(string path) => Host.Objects.FirstOrDefault(o => Path(o) == path);

    static string OnOff(bool b) => b ? "on" : "off";

    /// <summary>What a player would see, by name: objects on or off, texts, sprites, buttons, poses, settings.</summary>
    static Dictionary<string, string> Snapshot()
    {
        var s = new Dictionary<string, string>();
        foreach (var o in Host.Objects)
        {
            var p = Path(o);
            s[p] = OnOff(o.activeSelf);
            // The switch takes only the first matching case per component, and keys from objects
            // sharing a path overwrite one another.
            foreach (var c in o.GetComponents<Component>())
                switch (c)
                {
                    case Text t: s[p + " text"] = t.text; break;
                    case GUIText g: s[p + " text"] = g.enabled ? g.text : "(hidden)"; break;
                    // An Image without a sprite adds no key.
                    case Image i when i.sprite: s[p + " sprite"] = i.sprite.name; break;
                    case Button b: s[p + " (tappable)"] = OnOff(b.interactable); break;
                    case Collider k when k.isTrigger: s[p + " (trigger)"] = OnOff(k.enabled); break;
                    case Rigidbody r: s[p + " body"] = r.constraints.ToString(); break;
                    case Light l: s[p + " intensity"] = l.intensity.ToString(CultureInfo.InvariantCulture); break;
                    case Renderer r: s[p + " texture"] = r.material.mainTexture?.name ?? "none"; break;
                    case Terrain t: s[p + " splats"] = string.Join(", ", t.terrainData.splatPrototypes.Select(x => x.texture.name)); break;
                    case RCCAICarController a: s[p + " (driving)"] = OnOff(a.enabled); break;
                    case Animator a:
                        s[p + " IsClick"] = a.GetBool("IsClick").ToString();
                        s[p + " RightClick"] = a.GetBool("RightClick").ToString();
                        break;
                    case ChainHandler _:
                    case CameraScript _:
                    case CameraRotate _:
                    case busRot _:
                    case TargetMinimap _:
                        s[p + " pose"] = o.transform.position + " facing " + o.transform.forward;
                        break;
                }
        }
        s["skybox"] = RenderSettings.skybox?.name ?? "none";
        s["sound"] = AudioListener.pause ? "paused" : "playing";
        s["time scale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
        foreach (var kv in Host.Prefs) s["saved " + kv.Key] = kv.Value.ToString();
        return s;
    }

    /// <summary>The stand-ins' new lines (an error once only), then what changed since the last report.</summary>
    public static List<string> Report(List<string> lines = null)
    {
        lines = lines ?? new List<string>();
        string last = null;
        var repeats = 0;
        // Skips lines already reported; an error line passes only the first time in the run. The
        // null appended flushes the last run of repeats: "a, a, a, b" gives "a (x3)" and "b".
        foreach (var line in Host.Said.Skip(said).Where(l => !l.StartsWith("error") || errors.Add(l)).Append(null))
        {
            if (line == last && line != null)
            {
                repeats++;
                continue;
            }
            if (last != null) lines.Add(repeats > 0 ? last + " (x" + (repeats + 1) + ")" : last);
            (last, repeats) = (line, 0);
        }
        said = Host.Said.Count;
        var now = Snapshot();
        // A new button, trigger or driver that is on, as built, is left out.
        var changed = now.Where(kv => seen.TryGetValue(kv.Key, out var old) ? old != kv.Value : !(kv.Key.EndsWith(")") && kv.Value == "on")).ToList();
        // Values that are on or off are grouped into one line each, all others listed as "key:
        // value"; a text that reads on or off joins the groups. Keys gone since the last snapshot
        // are not reported.
        foreach (var state in new[] { "on", "off" })
        {
            var names = changed.Where(kv => kv.Value == state).Select(kv => kv.Key).ToList();
            if (names.Count > 0) lines.Add(state + ": " + string.Join(", ", names));
        }
        lines.AddRange(changed.Where(kv => kv.Value != "on" && kv.Value != "off").Select(kv => kv.Key + ": " + kv.Value));
        // This snapshot is the base for the next report.
        seen = now;
        return lines;
    }
}
