using UnityEngine;
using admob;
using StartApp;

/// <summary>
/// The game's ad glue: AdMob native banners at the four corners and the centre, and interstitials
/// from AdMob with StartApp as the fallback. An ad shows only while ADSUNLOCK is 0, which is also
/// the value when the key is unset; a removal always happens.
/// </summary>
public static class AdsScript
{
    static bool AdsOn()
    {
        return PlayerPrefs.GetInt("ADSUNLOCK") == 0;
    }

    static void ShowNative(AdPosition position, string instanceName)
    {
        if (AdsOn())
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), position, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", instanceName);
        }
    }

    static void RemoveNative(string instanceName)
    {
        Admob.Instance().removeNativeBanner(instanceName);
    }

    public static void ShowTopLeftBanner()
    {
        ShowNative(AdPosition.TOP_LEFT, "Native1");
    }

    public static void ShowBottomLeftBanner()
    {
        ShowNative(AdPosition.BOTTOM_LEFT, "Native2");
    }

    public static void ShowCenterNativeAd()
    {
        ShowNative(AdPosition.MIDDLE_CENTER, "Native3");
    }

    public static void ShowTopRightBanner()
    {
        ShowNative(AdPosition.TOP_RIGHT, "Native4");
    }

    public static void ShowBottomRightBanner()
    {
        ShowNative(AdPosition.BOTTOM_RIGHT, "Native5");
    }

    public static void RemoveTopLeftNativeAd()
    {
        RemoveNative("Native1");
    }

    public static void RemoveBottomLeftBanner()
    {
        RemoveNative("Native2");
    }

    public static void RemoveCenterBanner()
    {
        RemoveNative("Native3");
    }

    public static void RemoveTopRightBanner()
    {
        RemoveNative("Native4");
    }

    public static void RemoveBottomRightBanner()
    {
        RemoveNative("Native5");
    }

    public static void RemoveBottomRightNativeAd()
    {
        RemoveNative("Native5");
    }

    /// <summary>Shows the AdMob interstitial when one is ready and asks for the next.</summary>
    public static void ShowAdmob()
    {
        if (AdsOn())
        {
            if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
            }
            Admob.Instance().loadInterstitial();
        }
    }

    public static void ShowStartApp()
    {
        if (AdsOn())
        {
            StartAppWrapper.showAd();
            StartAppWrapper.loadAd();
        }
    }

    /// <summary>AdMob's interstitial when it is ready, else StartApp's.</summary>
    public static void ShowAdOnLevelCompleteOrPause()
    {
        if (Admob.Instance().isInterstitialReady())
        {
            ShowAdmob();
        }
        else
        {
            ShowStartApp();
        }
    }

    public static void ShowAdOnLevelFail()
    {
        ShowAdOnLevelCompleteOrPause();
    }
}
