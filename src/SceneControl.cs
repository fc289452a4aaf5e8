/*
 * Sets up a race scene from two saved preferences. "Level" picks the road texture, the terrain
 * splat textures and, for one level, the skybox. "Truckk" picks which of four player trucks is
 * active and held in place. Update then runs a timed start: at 10 seconds it swaps the temporary
 * camera for the chosen truck's camera and enables the AI controllers, at 11 seconds it shows the
 * camera button, and at 13 seconds it unfreezes every truck. Truckk value 4 skips all of that and
 * raises the static CountFinish flag, which TimerScript reads to hide its countdown.
 */
using UnityEngine;

public class SceneControl : MonoBehaviour
{
    /// <summary>
    /// These are scene references assigned in the inspector. TempraryCamera renders until the race
    /// camera takes over, and CamButton stays hidden until 11 seconds.
    /// </summary>
    public GameObject Truck1, Truck2, Truck3, Truck4, Truck1CAm, Truck2Cam, Truck3Cam, Truck4Cam, AI1, AI2, AI3, AI4, BreakZones, wayPoints, TempraryCamera,CamButton;
    bool CamButtonShown;
    /// <summary>
    /// CountFinish is static so TimerScript can read it without a reference. Only Truckk mode 4
    /// sets it, and TimerScript clears it after hiding the countdown.
    /// </summary>
    public static bool CountFinish;
    /// <summary>
    /// Seconds since the scene started, summed from Time.deltaTime; every stage of the start
    /// sequence compares against it.
    /// </summary>
    float Timer;
    bool Camm;
    public Material RoadMaterial,  SkyBox, SkyBox2, SkyBox3;
    public Texture Green, Snow, OffRoad, GreenOffroad;
    /// <summary>
    /// UseTruckNCam records which camera to enable when the countdown ends. SwitchCamera gates the
    /// camera swap, and RaceStarting gates the AI and rigidbody release.
    /// </summary>
    bool UseTruck1Cam, UseTruck2Cam, UseTruck3Cam, UseTruck4Cam, SwitchCamera, RaceStarting;
    /// <summary>
    /// Terrain texture sets, one per theme: tex0 for levels 1, 5 and 9, tex1 for 2, 6 and 10, tex2
    /// for 3 and 7, and tex3 for 4 and 8.
    /// </summary>
    public Texture2D[] tex0;
    public Texture2D[] tex1;
    public Texture2D[] tex2;
    public Texture2D[] tex3;
    public Terrain Terrainn;
    void Start()
    {
        // Everything starts idle: AI controllers are off and all truck cameras are hidden, so only
        // the temporary camera renders until Update swaps it at 10 seconds.
        CamButton.SetActive(false);
        Camm = false;
        TempraryCamera.SetActive(true);
        CamButtonShown = false;
        AI1.GetComponent<RCCAICarController>().enabled = false;
        AI2.GetComponent<RCCAICarController>().enabled = false;
        AI3.GetComponent<RCCAICarController>().enabled = false;
        AI4.GetComponent<RCCAICarController>().enabled = false;
        Truck1CAm.SetActive(false);
        Truck2Cam.SetActive(false);
        Truck3Cam.SetActive(false);
        Truck4Cam.SetActive(false);
         // Each level number sets the road texture and rebuilds the terrain's splat prototypes
         // from the matching array. A missing "Level" key reads as 0, so it, like any value
         // outside 1 to 10, leaves both unchanged. SetTexture changes RoadMaterial itself, so
         // every renderer sharing that material changes with it.
         if(PlayerPrefs.GetInt("Level") == 1)
        {
            RoadMaterial.SetTexture("_MainTex",Green);
            // Each prototype gets only a texture, and the array length follows tex0, so an empty
            // tex0 leaves the terrain with no texture layers.
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex0.Length];
            for (int i = 0; i < tex0.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex0[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;

        }
         if (PlayerPrefs.GetInt("Level") == 2)
        {
            RoadMaterial.SetTexture("_MainTex", Snow);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex1.Length];
            for (int i = 0; i < tex1.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex1[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            RoadMaterial.SetTexture("_MainTex", OffRoad);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex2.Length];
            for (int i = 0; i < tex2.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex2[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            RoadMaterial.SetTexture("_MainTex", GreenOffroad);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex3.Length];
            for (int i = 0; i < tex3.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex3[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            RoadMaterial.SetTexture("_MainTex", Green);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex0.Length];
            for (int i = 0; i < tex0.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex0[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            RoadMaterial.SetTexture("_MainTex", Snow);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex1.Length];
            for (int i = 0; i < tex1.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex1[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            // Only level 7 changes the skybox; the other levels keep the scene's own skybox.
            RenderSettings.skybox = SkyBox2;
            RoadMaterial.SetTexture("_MainTex", OffRoad);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex2.Length];
            for (int i = 0; i < tex2.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex2[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            RoadMaterial.SetTexture("_MainTex", GreenOffroad);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex3.Length];
            for (int i = 0; i < tex3.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex3[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            RoadMaterial.SetTexture("_MainTex", Green);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex0.Length];
            for (int i = 0; i < tex0.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex0[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            RoadMaterial.SetTexture("_MainTex", Snow);
            SplatPrototype[] splatPrototypes = new SplatPrototype[tex1.Length];
            for (int i = 0; i < tex1.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = tex1[i];
            }
            Terrainn.terrainData.splatPrototypes = splatPrototypes;
        }

        // Value 5, not 4, selects Truck4, while 4 is a separate free-drive mode. A missing key
        // reads as 0 and matches no branch. In that case no camera flag is set, so Update never
        // leaves the temporary camera.
        if (PlayerPrefs.GetInt("Truckk") == 1)
        {
            UseTruck1Cam = true;
            Truck1.SetActive(true);
            Truck2.SetActive(false);
            Truck3.SetActive(false);
            Truck4.SetActive(false);
            // FreezePosition holds the truck still through the countdown but leaves rotation free.
            // Update clears all constraints at 13 seconds.
            Truck1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;

        }
        else if (PlayerPrefs.GetInt("Truckk") == 2)
        {
            UseTruck2Cam = true;
            Truck1.SetActive(false);
            Truck2.SetActive(true);
            Truck3.SetActive(false);
            Truck4.SetActive(false);
            Truck2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        }
        else if (PlayerPrefs.GetInt("Truckk") == 3)
        {
            UseTruck3Cam = true;
            Truck1.SetActive(false);
            Truck2.SetActive(false);
            Truck3.SetActive(true);
            Truck4.SetActive(false);
            Truck3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        }
        else if (PlayerPrefs.GetInt("Truckk") == 5)
        {
            UseTruck4Cam = true;
            Truck1.SetActive(false);
            Truck2.SetActive(false);
            Truck3.SetActive(false);
            Truck4.SetActive(true);
            Truck4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        }
		else if (PlayerPrefs.GetInt("Truckk") == 4)
        {
			// Free-drive mode shows Truck1 and its camera at once and disables the opponents,
			// break zones and waypoints. No UseTruckNCam flag is set here, so Update never runs
			// the start sequence and Truck1 is never frozen.
			CountFinish = true;
            Truck2.SetActive(false);
            Truck2Cam.SetActive(false);
            Truck1.SetActive(true);
            Truck3.SetActive(false);
            Truck4.SetActive(false);
            Truck1CAm.SetActive(true);
            Truck3Cam.SetActive(false);
            Truck4Cam.SetActive(false);
            AI1.SetActive(false);
            AI2.SetActive(false);
            AI3.SetActive(false);
            AI4.SetActive(false);
            BreakZones.SetActive(false);
            wayPoints.SetActive(false);
        }
    }
    void Update()
    {
        Timer += Time.deltaTime;
        // Between 10 and 11 seconds this raises SwitchCamera on every frame, so the swap below
        // repeats each frame in that window. Once CamButtonShown is set at 11 seconds, the flag is
        // no longer raised.
        if (Timer > 10 && !CamButtonShown)
        {
            SwitchCamera = true;
        }
        if (Timer > 11 && !CamButtonShown)
        {
            CamButtonShown = true;
            CamButton.SetActive(true);
        }
        // Only the flag set in Start can match, so at most one of these four blocks runs per
        // frame. It also raises RaceStarting for the AI and physics release below.
        if (UseTruck1Cam && SwitchCamera)
        {
            RaceStarting = true;
            TempraryCamera.SetActive(false);
            Truck1CAm.SetActive(true);
            SwitchCamera = false;
        }
        if (UseTruck2Cam && SwitchCamera)
        {
            RaceStarting = true;
            TempraryCamera.SetActive(false);
            Truck2Cam.SetActive(true);
            SwitchCamera = false;
        }
        if (UseTruck3Cam && SwitchCamera)
        {
            RaceStarting = true;
            TempraryCamera.SetActive(false);
            Truck3Cam.SetActive(true);
            SwitchCamera = false;
        }
        if (UseTruck4Cam && SwitchCamera)
        {
            RaceStarting = true;
            TempraryCamera.SetActive(false);
            Truck4Cam.SetActive(true);
            SwitchCamera = false;
        }
        // RaceStarting stays set from the camera swap until the 13-second block clears it, so the
        // controllers are re-enabled on every frame in that span.
        if (RaceStarting && Timer > 10)
        {
            AI1.GetComponent<RCCAICarController>().enabled = true;
            AI2.GetComponent<RCCAICarController>().enabled = true;
            AI3.GetComponent<RCCAICarController>().enabled = true;
            AI4.GetComponent<RCCAICarController>().enabled = true;

        }
        // Releases all four trucks, active or not, and clears RaceStarting so this block runs
        // once. For example, on the first frame past Timer = 13, the chosen truck may move, three
        // seconds after its camera appeared.
        if (RaceStarting && Timer > 13)
        {
            Truck1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            Truck2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            Truck3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            Truck4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            RaceStarting = false;
        }
    }
}
