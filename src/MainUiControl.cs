/*
 * Drives the main menu, which has a mode screen, a four-truck picker and a level-select screen,
 * plus shop and store links. Champion mode opens the picker at truck 1, and Next and Back step
 * Counter through trucks 1..4. A lock is shown and Select is disabled unless the previous truck's
 * saved flag is "T". Update writes the truck for the current Counter to the PlayerPrefs key Truckk
 * every frame, so Select only has to swap screens. Free mode skips the picker and loads the
 * DemoAndroid scene after a timed ad sequence.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using StartApp;
using GoogleMobileAds.Api;

public class MainUiControl : MonoBehaviour {

	public GameObject MODCANVAS;
	private float timer;
	public GameObject Loading;
	public Button Selectt;
	public Button Nextt;
	public Button BackB;
	public GameObject TruckSelection;
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject Lock;
	public GameObject levelSelect;
	public GameObject shop;
	/// <summary>
	/// Stays 0 until Champion mode opens the picker, then holds 1..4 after each Next or Back. While
	/// it is 0, Update writes nothing.
	/// </summary>
	private int Counter;
	public void Backk()
	{
		levelSelect.SetActive(false);
		MODCANVAS.SetActive(true);
		AdsScript.ShowBottomRightBanner();
        AdsScript.ShowTopRightBanner();
        AdsScript.ShowStartApp();
	}

	// Use this for initialization
	void Start () {
		Lock.SetActive(false);
		Loading.SetActive(false);

		levelSelect.SetActive(false);
		TruckSelection.SetActive(false);
	
		Truck2.SetActive(false);
		Truck3.SetActive(false);
		Counter=0;
        Time.timeScale = 1;
        // PLayUi.next sets this static flag before returning to the menu, so the menu opens
        // straight at level select. Clearing it means a later plain visit starts on the mode
        // screen.
        if(PLayUi.IsClick == true)
		{
            AdsScript.ShowTopRightBanner();
            levelSelect.SetActive(true);
			MODCANVAS.SetActive(false);
			PLayUi.IsClick=false;
		}
		else
		{
            AdsScript.ShowTopRightBanner();
            AdsScript.ShowBottomRightBanner();
		}
	}
	public void RateUs()
	{
		Application.OpenURL("market://details?id=com.example.jeep.hill.race.fever.game.free");
	}
	public void ChampionMod()
	{
		Counter=1;
		Nextt.interactable=true;
		BackB.interactable=false;
		Truck1.SetActive(true);
		Truck2.SetActive(false);
		Truck3.SetActive(false);
		Truck4.SetActive(false);
		MODCANVAS.SetActive(false);
		TruckSelection.SetActive(true);
		AdsScript.RemoveBottomRightBanner();
	}
	public void More()
    {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

	public void FreeMod()
	{
		// Free mode stores 4, a value the picker never writes, and clears Counter so that Update,
		// which rewrites Truckk whenever Counter is 1..4, keeps it.
		Counter=0;
		PlayerPrefs.SetInt("Truckk", 4);
		AdsScript.RemoveBottomRightNativeAd();
		AdsScript.RemoveTopRightBanner();
		StartCoroutine("Level1");
		Loading.SetActive(true);
	}
	public void Next()
	{
		Counter=Counter+1;
		if(Counter==2)
		{
			BackB.interactable=true;
			Truck1.SetActive(false);
			Truck2.SetActive(true);
			Truck3.SetActive(false);
			Truck4.SetActive(false);
			Selectt.GetComponent<Button>().interactable=false;
			Lock.SetActive(true);
			// Truck 2 is unlocked by the TruckOne key, truck 3 by TruckTwo and truck 4 by
			// TruckThree. A missing key reads as empty and leaves the lock shown.
			if(PlayerPrefs.GetString("TruckOne").Equals("T"))
			{
				Lock.SetActive(false);
				print("Truck2");
				Selectt.GetComponent<Button>().interactable=true;
			}
		}
		
		if(Counter==3)
		{
			Truck1.SetActive(false);
			Truck2.SetActive(false);
			Truck3.SetActive(true);
			Truck4.SetActive(false);
			Selectt.GetComponent<Button>().interactable=false;
			Lock.SetActive(true);
			
			if(PlayerPrefs.GetString("TruckTwo").Equals("T"))
			{
				Lock.SetActive(false);
				print("Truck3");
				Selectt.GetComponent<Button>().interactable=true;
			}
		}
		if(Counter==4)
		{
			Truck1.SetActive(false);
			Truck2.SetActive(false);
			Truck3.SetActive(false);
			Truck4.SetActive(true);
			Selectt.GetComponent<Button>().interactable=false;
			Lock.SetActive(true);
			
			if(PlayerPrefs.GetString("TruckThree").Equals("T"))
			{
				Selectt.GetComponent<Button>().interactable=true;
				Lock.SetActive(false);
			}
			// Truck 4 is the last page, so Next is disabled here and Back enables it again.
			Nextt.interactable=false;
		}
		
		// A Next past truck 4 matches no branch, so the screen stays unchanged while Counter is
		// pulled back to 4.
		if(Counter>4)
		{
			Counter=4;
		}
		
	}
	public void Back()
	{
		Counter=Counter-1;
		if(Counter==3)
		{
			Nextt.interactable=true;
			Truck1.SetActive(false);
			Truck2.SetActive(false);
			Truck3.SetActive(true);
			Truck4.SetActive(false);
			Selectt.GetComponent<Button>().interactable=false;
			Lock.SetActive(true);
			if(PlayerPrefs.GetString("TruckTwo").Equals("T"))
			{
				Lock.SetActive(false);
				Selectt.GetComponent<Button>().interactable=true;
			}
		}
		if(Counter==2)
		{
			Truck1.SetActive(false);
			Truck2.SetActive(true);
			Truck3.SetActive(false);
			Truck4.SetActive(false);
			Selectt.GetComponent<Button>().interactable=false;
			Lock.SetActive(true);
			if(PlayerPrefs.GetString("TruckOne").Equals("T"))
			{
				Lock.SetActive(false);
				Selectt.GetComponent<Button>().interactable=true;
			}	
		}
		// Truck 1 needs no unlock flag, so Select is always enabled on it.
		if(Counter==1)
		{
			Truck1.SetActive(true);
			Truck2.SetActive(false);
			Truck3.SetActive(false);
			Truck4.SetActive(false);
			Selectt.GetComponent<Button>().interactable=true;
			BackB.interactable=false;
			Lock.SetActive(false);
		}
		
		if(Counter<1)
		{
			Counter=1;
		}
	}
	public void Select()
	{
		TruckSelection.SetActive(false);
		levelSelect.SetActive(true);
	}
	/// <summary>
	/// Counter 4 writes 5, not 4, which leaves 4 to free mode. Locked trucks are written too, and
	/// only the disabled Select button keeps them from being chosen.
	/// </summary>
	void Update () {
		if(Counter==1)
		{
			PlayerPrefs.SetInt("Truckk", 1);
		}
		if(Counter==2)
		{
			PlayerPrefs.SetInt("Truckk", 2);
		}
		if(Counter==3)
		{
			PlayerPrefs.SetInt("Truckk", 3);
		}
		if(Counter==4)
		{
			PlayerPrefs.SetInt("Truckk", 5);
		}
	}
	IEnumerator Level1()
	{
		AdsScript.ShowCenterNativeAd();
		yield return new WaitForSeconds(1.0f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2.0f);
		AdsScript.RemoveCenterBanner();
		Application.LoadLevel("DemoAndroid");
	}
   public void ShopBtn()
    {
		shop.SetActive(true);
    }
	public void ShopbackBtn()
	{
		shop.SetActive(false);
		// GetInt returns 0 for a missing ADSUNLOCK key, so the StartApp ad is shown until that key
		// holds a non-zero value.
		if(PlayerPrefs.GetInt("ADSUNLOCK") ==  0)
		{
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		}
	}
}
