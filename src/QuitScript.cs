/*
 * Runs a quit confirmation panel and a level-sound object, both hidden in Start. quitClick opens
 * the panel, adding a native banner unless ads are unlocked. NoClick closes it and YesClick quits
 * the application.
 */
using UnityEngine;

public class QuitScript : MonoBehaviour {
	public GameObject quit;
	public GameObject LevelSound;

	// Use this for initialization
	void Start () {
		LevelSound.SetActive (false);
		quit.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void quitClick() {
		quit.SetActive (true);
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (280, 250), admob.AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "Native2");  
		}
	}
	public void AddClick() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racegame.one");
	}
	public void Add() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racegame.two");
	}

	public void NoClick() {
		quit.SetActive (false);
		// Removes both banner tags, whichever of them is currently shown.
		admob.Admob.Instance ().removeNativeBanner ("Native2");
		admob.Admob.Instance ().removeNativeBanner ("Native3");
	}
	public void YesClick() {
		Application.Quit ();
	}
	public void OnLevelSound(){
		LevelSound.SetActive (true);
	}
}
