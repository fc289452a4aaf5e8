// Stand-ins for the ad networks' plug-ins (Unity Ads, AdMob, Heyzap, StartApp), not rebuilt: each
// call prints one line saying what would be shown or removed. No network has an ad ready unless a
// test's own call sets it ready.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Set only by a test.</summary>
        public static bool ready;

        public static bool IsReady() => ready;

        public static void Show()
        {
            ready = false;
            Host.Say("ad: Unity Ads interstitial shown");
        }
    }
}

namespace admob
{
    public enum AdPosition
    {
        TOP_LEFT,
        TOP_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_RIGHT,
        MIDDLE_CENTER,
    }

    public class AdSize
    {
        public readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();

        /// <summary>Set only by a test.</summary>
        public bool interstitialReady;

        public static Admob Instance() => instance;

        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string unitId, string instanceName) =>
            Host.Say("ad: AdMob native banner " + instanceName + " shown at " + position + ", " + size.width + "x" + size.height);

        public void removeNativeBanner(string instanceName) => Host.Say("ad: AdMob native banner " + instanceName + " removed");

        public bool isInterstitialReady() => interstitialReady;

        public void showInterstitial()
        {
            interstitialReady = false;
            Host.Say("ad: AdMob interstitial shown");
        }

        public void loadInterstitial() => Host.Say("ad: AdMob interstitial requested");
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        /// <summary>Set only by a test.</summary>
        public static bool available;

        public static bool IsAvailable() => available;

        public static void fetch() => Host.Say("ad: Heyzap interstitial requested");

        public static void show()
        {
            available = false;
            Host.Say("ad: Heyzap interstitial shown");
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void showAd() => Host.Say("ad: StartApp interstitial shown");

        public static void loadAd() => Host.Say("ad: StartApp interstitial requested");
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>Two scripts name this namespace and use nothing in it.</summary>
    internal static class Unused
    {
    }
}
