/*
 * Handles in-game pause and scene controls. Pause stops time-scaled play by setting Time.timeScale
 * to 0, and Play sets it back to 1. Restart, Home and next load the scenes at build index 2, 0 and
 * 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using StartApp;
using GoogleMobileAds.Api;

public class PLayUi : MonoBehaviour {

	/// <summary>
	/// Because this field is static, its value survives the scene load in next, and
	/// MainUiControl.Start reads and clears it.
	/// </summary>
	public static bool IsClick=false;
	public GameObject PauseCanvas;
	public GameObject NextCanvas;
	
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		PauseCanvas.SetActive(false);
		NextCanvas.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void Pause()
	{
		Time.timeScale=0;
		PauseCanvas.SetActive(true);
		AdsScript.ShowAdOnLevelCompleteOrPause();
        AdsScript.ShowBottomLeftBanner ();
		AdsScript.ShowTopLeftBanner ();
	}
	public void Play()
	{
		Time.timeScale=1;
		PauseCanvas.SetActive(false);
		AdsScript.RemoveBottomLeftBanner ();
	}
	public void Restart()
	{
		PauseCanvas.SetActive(false);
		AdsScript.RemoveBottomLeftBanner ();
		Application.LoadLevel(2);
	}
	public void Home()
	{
		AdsScript.RemoveTopLeftNativeAd();
		AdsScript.RemoveBottomLeftBanner();
		Application.LoadLevel(0);
	}
	public void next()
	{
		Application.LoadLevel(1);
        AdsScript.RemoveTopLeftNativeAd();
        AdsScript.RemoveBottomLeftBanner();
		IsClick=true;
	}
}
