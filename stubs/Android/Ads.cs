// Stands in for the ad SDK (no ad service here): each show and hide is written to the console and kept, in order.
// It shows no ad and pays nothing; the host reports a finished video through AdManagero.AndroidCallUnity.
using System;
using System.Collections.Generic;

namespace com.changwansk.sdkwrapper
{
    public class SDKWrapper
    {
        // The calls made, as "Class.method".
        public static readonly List<string> shown = new List<string>();

        // Whether a rewarded video has loaded.
        public static bool videoReady = true;

        internal static void Log(string call)
        {
            Console.WriteLine("[ad] " + call);
            shown.Add(call);
        }

        public static void showBannerAd() => Log("SDKWrapper.showBannerAd");
        public static void showInterstitialAd() => Log("SDKWrapper.showInterstitialAd");
        public static void showRewardedAd() => Log("SDKWrapper.showRewardedAd");
        public static void showFullscreenAd() => Log("SDKWrapper.showFullscreenAd");
        public static void showSplashAd() => Log("SDKWrapper.showSplashAd");
        public static bool isRewardedVideoAdReady() => videoReady;
    }
}

namespace com.changwan.game
{
    using com.changwansk.sdkwrapper;

    public class Helper
    {
        public static void showBannerAdView() => SDKWrapper.Log("Helper.showBannerAdView");
        public static void hideBanner() => SDKWrapper.Log("Helper.hideBanner");
        public static void showNativeAd() => SDKWrapper.Log("Helper.showNativeAd");
        public static void hideNativeAd() => SDKWrapper.Log("Helper.hideNativeAd");
        public static void showInterstitialAd() => SDKWrapper.Log("Helper.showInterstitialAd");
        public static void showFullscreenAd() => SDKWrapper.Log("Helper.showFullscreenAd");
        public static void showFullscreenAdOrNativeAd() => SDKWrapper.Log("Helper.showFullscreenAdOrNativeAd");
    }
}
