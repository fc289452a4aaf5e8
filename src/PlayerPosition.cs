/*
 * Tracks the player car's progress around a waypoint circuit, its rank against four computer cars,
 * and the end of the race. Start hides both result panels and creates a child NavMeshAgent. While
 * the car can be controlled, FixedUpdate calls Navigation, which aims that agent at the current
 * waypoint, counts waypoints passed and laps, and ends the race at the lap target for the stored
 * level. Update compares the player's waypoint count with each tagged computer car's count and
 * adjusts racePosition, which Navigation reads to decide between win and loss. On a win, Fun
 * advances the saved level and unlock keys in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class PlayerPosition : MonoBehaviour {
	public GameObject LevelComplete;
	public GameObject LevelFailed;
	/// <summary>
	/// Reset in Start, so Fun can run at most once per scene load.
	/// </summary>
	bool PositionHandled = false;
	GameObject[] AICars;
	int[] AI2;
	/// <summary>
	/// Starts at 1 and gains one for each computer car counted as ahead, so with four cars it
	/// ranges from 1 to 5, matching the "/5" shown in Update.
	/// </summary>
	int racePosition=1;
	public Text Lapp;
	public Text pos;
	private RCCCarControllerV2 carController;
	private Rigidbody rigid;
	private RCCAIWaypointsContainer waypointsContainer;
	/// <summary>
	/// Index into the container's waypoint list; Navigation wraps it back to 0 after the last
	/// entry.
	/// </summary>
	public int currentWaypoint = 0;
	private Vector3 tempWaypoint;
	public int lap = 0;
	/// <summary>
	/// Never wraps, so it keeps growing across laps; this is the value compared with each computer
	/// car's own count.
	/// </summary>
	public int totalWaypointPassed = 0;
	/// <summary>
	/// A waypoint counts as passed once the car is closer to it than this horizontal distance.
	/// </summary>
	public int nextWaypointPassRadius = 40;

	private NavMeshAgent navigator;
	private GameObject navigatorObject;

	float resltMAg;
	/// <summary>
	/// One flag per computer car, true while that car is counted in racePosition, so it is added or
	/// removed only once.
	/// </summary>
	private bool incrementAdded=false;
	private bool incrementAdded1=false;
	private bool incrementAdded2=false;
	private bool incrementAdded3=false;
	bool Ads;

	void Start (){
		AdsScript.ShowTopLeftBanner ();
		Ads = false;
		PositionHandled = false;
		LevelFailed.SetActive (false);
		LevelComplete.SetActive (false);
		carController = GetComponent<RCCCarControllerV2> ();
		rigid = GetComponent<Rigidbody> ();

		// Looked up once; if none exists, Navigation logs an error every physics step and does
		// nothing else.
		waypointsContainer = FindObjectOfType (typeof(RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;

		// Navigation sets this agent's destination. The small radius and height keep it close to a
		// point, and avoidance priority 99 makes it the least important agent when agents avoid
		// each other.
		navigatorObject = new GameObject("Navigator");
		navigatorObject.transform.parent = transform;
		navigatorObject.transform.localPosition = Vector3.zero;
		navigatorObject.AddComponent<NavMeshAgent>();
		navigatorObject.GetComponent<NavMeshAgent>().radius = .1f;
		navigatorObject.GetComponent<NavMeshAgent>().speed = 1f;
		navigatorObject.GetComponent<NavMeshAgent>().height = .1f;
		navigatorObject.GetComponent<NavMeshAgent>().avoidancePriority = 99;
		navigator = navigatorObject.GetComponent<NavMeshAgent>();

	}

	void Update(){
		// Keeps the agent at the front-left wheel's local height and forward offset, with x at 0
		// so it stays on the car's centreline.
		navigator.transform.localPosition = new Vector3(0f, carController.FrontLeftWheelCollider.transform.localPosition.y, carController.FrontLeftWheelCollider.transform.localPosition.z);

		// Looked up by tag every frame; the checks below read indices 0 to 3, so at least four
		// tagged objects, each with an RCCAICarController, must exist.
		AICars = GameObject.FindGameObjectsWithTag ("Vehicl");

		// A car counts as ahead only with strictly more waypoints and drops out only with strictly
		// fewer, so a tie leaves racePosition unchanged.
		if (totalWaypointPassed < AICars [0].GetComponent<RCCAICarController> ().totalWaypointPassed && !incrementAdded) {
			racePosition++;
			incrementAdded = true;
		} else if (totalWaypointPassed > AICars [0].GetComponent<RCCAICarController> ().totalWaypointPassed && incrementAdded) {
			incrementAdded = false;
			racePosition--;
		}
		if (totalWaypointPassed < AICars [1].GetComponent<RCCAICarController> ().totalWaypointPassed && !incrementAdded1) {
			racePosition++;
			incrementAdded1 = true;
		} else if (totalWaypointPassed > AICars [1].GetComponent<RCCAICarController> ().totalWaypointPassed && incrementAdded1) {
			incrementAdded1 = false;
			racePosition--;
		}
		if (totalWaypointPassed < AICars [2].GetComponent<RCCAICarController> ().totalWaypointPassed && !incrementAdded2) {
			racePosition++;
			incrementAdded2 = true;
		} else if (totalWaypointPassed > AICars [2].GetComponent<RCCAICarController> ().totalWaypointPassed && incrementAdded2) {
			incrementAdded2 = false;
			racePosition--;
		}
		if (totalWaypointPassed < AICars [3].GetComponent<RCCAICarController> ().totalWaypointPassed && !incrementAdded3) {
			racePosition++;
			incrementAdded3 = true;
		} else if (totalWaypointPassed > AICars [3].GetComponent<RCCAICarController> ().totalWaypointPassed && incrementAdded3) {
			incrementAdded3 = false;
			racePosition--;
		}
		if (pos != null) {
			pos.text = racePosition.ToString () + "/5";
		}

	
	}

	/// <summary>
	/// Skips navigation while the controller disallows control; once Navigation sets timeScale to
	/// 0, this is no longer called at all.
	/// </summary>
	void FixedUpdate (){
		if (!carController.canControl)
			return;
		
		Navigation ();
	}

	void Navigation (){
		
		if (!waypointsContainer) {
			Debug.LogError ("Waypoints Container Couldn't Found!");
			return;
		}
		
		if (waypointsContainer && waypointsContainer.waypoints.Count < 1) {
			Debug.LogError ("Waypoints Container Doesn't Have Any Waypoints!");
			return;
		}

		
		// The waypoint is moved to the car's own height before being converted to local space, so
		// only horizontal distance matters. For example, a waypoint 30 ahead and 10 above gives a
		// magnitude of 30, which is under the default 40, so it counts as passed.
		Vector3 waypointDir = transform.InverseTransformPoint (new Vector3 (waypointsContainer.waypoints [currentWaypoint].position.x, transform.position.y, waypointsContainer.waypoints [currentWaypoint].position.z));
		float angle = Mathf.Clamp (transform.InverseTransformDirection (navigator.desiredVelocity).x * 1.5f, -1f, 1f);

		navigator.SetDestination (waypointsContainer.waypoints [currentWaypoint].position);

		if (waypointDir.magnitude < nextWaypointPassRadius) {
			
			currentWaypoint++;
			
			totalWaypointPassed++;

			
			// Restart waypoint progression and increase lap after the last waypoint.
			if (currentWaypoint >= waypointsContainer.waypoints.Count) {
				currentWaypoint = 0;
				lap += 1;
				print ("Lap" + lap);

			}
			
		}
		// Level 1 ends at lap 2, level 2 at lap 3 and any other stored level at lap 4. Because lap
		// starts at 0, these targets mean two, three or four full circuits. Whether the race is
		// won depends only on racePosition at that moment.
		if (PlayerPrefs.GetInt ("Level") == 1) {
			if (lap == 2 && racePosition == 1) {
				// Pausing time stops FixedUpdate, and PositionHandled keeps Fun from advancing the
				// level more than once.
				Time.timeScale = 0;
				if (PositionHandled == false) {
					Fun (); PositionHandled = true;

				}
				AdsScript.ShowAdOnLevelCompleteOrPause ();
				AdsScript.ShowBottomLeftBanner ();
				AdsScript.ShowTopLeftBanner ();
				LevelComplete.SetActive (true);

			} else if (lap == 2 && racePosition > 1) {
				Time.timeScale = 0;
				AdsScript.ShowAdOnLevelFail ();

				AdsScript.ShowBottomLeftBanner ();
				AdsScript.ShowTopLeftBanner ();
				LevelFailed.SetActive (true);

			}
		}
		else if (PlayerPrefs.GetInt ("Level") == 2) {

			if (lap == 3 && racePosition == 1) {
				Time.timeScale = 0;
				if (PositionHandled == false) {
					Fun (); PositionHandled = true;

				}
				AdsScript.ShowAdOnLevelCompleteOrPause ();
				AdsScript.ShowBottomLeftBanner ();
				AdsScript.ShowTopLeftBanner ();
				LevelComplete.SetActive (true);

			} else if (lap == 3 && racePosition > 1) {
				Time.timeScale = 0;
				AdsScript.ShowAdOnLevelFail ();

				AdsScript.ShowBottomLeftBanner ();
				AdsScript.ShowTopLeftBanner ();
				LevelFailed.SetActive (true);

			}
		} else {
			if (lap == 4 && racePosition == 1) {
				Time.timeScale = 0;
				if (PositionHandled == false) {
					Fun (); PositionHandled = true;

				}
				AdsScript.ShowAdOnLevelCompleteOrPause ();
				AdsScript.ShowBottomLeftBanner ();
				AdsScript.ShowTopLeftBanner ();
				LevelComplete.SetActive (true);

			} else if (lap == 4 && racePosition > 1) {
				Time.timeScale = 0;
				AdsScript.ShowAdOnLevelFail ();

				AdsScript.ShowBottomLeftBanner ();
				AdsScript.ShowTopLeftBanner ();
				LevelFailed.SetActive (true);

			}
		}
		// Uses the same per-level lap targets, e.g. "1/3" during level 2.
		if (PlayerPrefs.GetInt ("Level") == 1) {
			Lapp.text = lap + "/" + 2;


		}else if (PlayerPrefs.GetInt ("Level") == 2) {
			Lapp.text = lap + "/" + 3;
		}else {
			Lapp.text = lap + "/" + 4;
		}
	}

	/// <summary>
	/// Runs only while ADSUNLOCK is 0. It shows the first ad provider that reports ready, trying
	/// them in a fixed order; if none is ready, it loads and shows from the last provider. A native
	/// banner tagged "Native2" is then shown, which QuitScript.NoClick removes.
	/// </summary>
	public void AdsUinty(){
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			if (Advertisement.IsReady()) {
				// Show the Ad if it's ready
				Advertisement.Show();
			}else if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial (); 
				admob.Admob.Instance ().loadInterstitial ();
			}else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.fetch ();
				Heyzap.HZInterstitialAd.show ();
			}else {
				StartApp.StartAppWrapper.loadAd();
				StartApp.StartAppWrapper.showAd();
			}
			admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (280, 250), admob.AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "Native2"); 
		}

	}

	
	/// <summary>
	/// Raises the stored "Level" by one and sets the matching "LevelN" key to "T". Leaving levels
	/// 2, 4 and 6 also sets a truck key. At level 10 it loads scene 0 instead, and any value
	/// outside 1 to 10 changes nothing.
	/// </summary>
	public void Fun() {
		print ("fun");
		if (PlayerPrefs.GetInt ("Level") == 1) {
			PlayerPrefs.SetInt ("Level", 2);
			PlayerPrefs.SetString ("Level2", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 2) {
			PlayerPrefs.SetString ("TruckOne", "T"); PlayerPrefs.SetInt ("Level", 3);
			PlayerPrefs.SetString ("Level3", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 3) {
			PlayerPrefs.SetInt ("Level", 4);
			PlayerPrefs.SetString ("Level4", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 4) {
			PlayerPrefs.SetString ("TruckTwo", "T"); PlayerPrefs.SetInt ("Level", 5);
			PlayerPrefs.SetString ("Level5", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 5) {
			PlayerPrefs.SetInt ("Level", 6);
			PlayerPrefs.SetString ("Level6", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 6) {
			PlayerPrefs.SetString ("TruckThree", "T"); PlayerPrefs.SetInt ("Level", 7);
			PlayerPrefs.SetString ("Level7", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 7) {
			PlayerPrefs.SetInt ("Level", 8);
			PlayerPrefs.SetString ("Level8", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 8) {
			PlayerPrefs.SetInt ("Level", 9);
			PlayerPrefs.SetString ("Level9", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 9) {
			PlayerPrefs.SetInt ("Level", 10);
			PlayerPrefs.SetString ("Level10", "T");
		} else if (PlayerPrefs.GetInt ("Level") == 10) {
			Application.LoadLevel (0);
		}



	}

}
