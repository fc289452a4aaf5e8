/*
 * Runs a paged level picker in which one of ten level panels is visible at a time, chosen by
 * Counter. Start shows panel 1 and unlocks the buttons of levels whose saved flag is "T". The Next
 * and Back buttons only move Counter and raise PanelChanged, and Update applies the change on the
 * following frame and clamps Counter to 1..10. Picking a level saves its number under "Level" and
 * runs a timed ad sequence before the DemoAndroid scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LEvelHandler : MonoBehaviour {

	public Sprite Lock;
	public GameObject Lev1;
	public GameObject Lev2;
	public GameObject Lev3;
	public GameObject Lev4;
	public GameObject Lev5;
	public GameObject Lev6;
	public GameObject Lev7;
	public GameObject Lev8;
	public GameObject Lev9;
	public GameObject Lev10;
	public GameObject Loading;
	/// <summary>
	/// The current page, 1..10 after each Update pass. It can sit outside that range between a
	/// click and the next frame.
	/// </summary>
	private int Counter;
	/// <summary>
	/// Set by NextClick and BackClick so that Update redraws the panels once per change instead of
	/// every frame.
	/// </summary>
	private bool PanelChanged;
	void Start () {
		Lev1.SetActive(true);
		Lev2.SetActive(false);
		Lev3.SetActive(false);
		Lev4.SetActive(false);
		Lev5.SetActive(false);
		Lev6.SetActive(false);
		Lev7.SetActive(false);
		Lev8.SetActive(false);
		Lev9.SetActive(false);
		Lev10.SetActive(false);
		Counter=1;
		// Keeps the device screen from sleeping while this menu runs.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// Level 1 has no check and stays as the scene sets it. For levels 2..10 a missing key
		// reads as an empty string, so the button stays locked until the key holds exactly "T".
		// Unlocking hides the child named LockImage and makes the Button clickable.
		if(PlayerPrefs.GetString("Level2").Equals("T")){
			Lev2.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev2.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level3").Equals("T")){
			Lev3.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev3.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level4").Equals("T")){
			Lev4.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev4.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level5").Equals("T")){
			Lev5.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev5.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level6").Equals("T")){
			Lev6.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev6.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level7").Equals("T")){
			Lev7.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev7.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level8").Equals("T")){
			Lev8.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev8.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level9").Equals("T")){
			Lev9.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev9.GetComponent<Button>().interactable=true;
		}
		if(PlayerPrefs.GetString("Level10").Equals("T")){
			Lev10.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev10.GetComponent<Button>().interactable=true;
		}
	}
	
	/// <summary>
	/// Receives the level number from the button, and the scene after the change reads it back from
	/// PlayerPrefs. The coroutine is started by name, so the string must match the method name
	/// LevelClick.
	/// </summary>
	public void level1(int level)
	{
		PlayerPrefs.SetInt("Level",level);
		AdsScript.RemoveTopRightBanner();
		AdsScript.RemoveBottomRightBanner();
		StartCoroutine("LevelClick");
	}
	
	/// <summary>
	/// Shows the loading panel, then waits one second and then two more around the ad calls, three
	/// seconds in all, before loading the scene. WaitForSeconds uses scaled time, so it stalls
	/// while Time.timeScale is 0.
	/// </summary>
	IEnumerator LevelClick()
	{
		Loading.SetActive(true);
		AdsScript.ShowCenterNativeAd();
		yield return new WaitForSeconds(1.0f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2.0f);
		AdsScript.RemoveCenterBanner();
		Application.LoadLevel("DemoAndroid");
	}
	/// <summary>
	/// Only records the step, and the panels change in the next Update.
	/// </summary>
	public void NextClick()
	{
		Counter=Counter+1;
		PanelChanged=true;
	}
	public void BackClick()
	{
		Counter=Counter-1;
		PanelChanged=true;
	}
	/// <summary>
	/// The panel branches run before the clamp. For example, Next on page 10 makes Counter 11, no
	/// branch matches so page 10 stays visible, and Counter is clamped back to 10. Back on page 1
	/// does the same with 0. Two clicks in one frame move two pages and skip the page between.
	/// </summary>
	void Update () {
		if(PanelChanged==true)
		{
			if(Counter==1)
			{
				Lev1.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==2)
			{
				Lev2.SetActive(true);
				Lev1.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==3)
			{
				Lev3.SetActive(true);
				Lev2.SetActive(false);
				Lev1.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==4)
			{
				Lev4.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev1.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==5)
			{
				Lev5.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev1.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==6)
			{
				Lev6.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev1.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==7)
			{
				Lev7.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev1.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==8)
			{
				Lev8.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev1.SetActive(false);
				Lev9.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==9)
			{
				Lev9.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev1.SetActive(false);
				Lev10.SetActive(false);
			}
			if(Counter==10)
			{
				Lev10.SetActive(true);
				Lev2.SetActive(false);
				Lev3.SetActive(false);
				Lev4.SetActive(false);
				Lev5.SetActive(false);
				Lev6.SetActive(false);
				Lev7.SetActive(false);
				Lev8.SetActive(false);
				Lev9.SetActive(false);
				Lev1.SetActive(false);
			}
			if(Counter>10)
			{
				Counter=10;
			}
			if(Counter<1)
			{
				Counter=1;
			}
			PanelChanged=false;
		}
	}
}
