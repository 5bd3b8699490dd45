/*
 * Checks the ad scripts against the stubbed SDK and Android, driving an AdManagero by direct
 * calls, focus messages, device reports or Run. The tests then read the SDK calls kept in
 * SDKWrapper.shown, the last toast and the time scale, and expect SDKWrapper.shown to hold only
 * this test's calls.
 */
using android.widget;
using com.changwansk.sdkwrapper;
using UnityEngine;
using Xunit;

public class AdJobs : SceneTest
{
    [Fact]
    public void BannerIsAskedFor03SecondsAfterStart()
    {
        GameObject manager = new GameObject("AdManager");
        manager.AddComponent<AdManagero>();
        manager.AddComponent<BannerCall>();
        // 0.28 s is 14 frames and the extra 0.04 s brings it to 16, so the banner must be asked
        // for at about 0.3 s and not before.
        Run(0.28f);
        Assert.Empty(SDKWrapper.shown);
        Run(0.04f);
        Assert.Equal(new[] { "SDKWrapper.showBannerAd" }, SDKWrapper.shown);
    }

    [Fact]
    public void PlacementsReachTheSdk()
    {
        AdManagero ads = Add<AdManagero>();
        ads.Banner(null);
        ads.InterstitialAd(null);
        // Both full reward placements reach showFullscreenAd, which is why it appears twice in the
        // expected list.
        ads.FullRewardAd(null);
        ads.FullRewardFailedAd(null);
        ads.SpalshAd(null);
        ads.showBannerview();
        ads.hideBanner();
        ads.showNativeAd();
        ads.hideNativeAd();
        ads.ShowHelperInersitialAd();
        ads.showHelperFullRewardAd();
        ads.showHelperFullRewardAdorNativeAd();
        Assert.Equal(new[]
        {
            "SDKWrapper.showBannerAd", "SDKWrapper.showInterstitialAd", "SDKWrapper.showFullscreenAd", "SDKWrapper.showFullscreenAd",
            "SDKWrapper.showSplashAd", "Helper.showBannerAdView", "Helper.hideBanner", "Helper.showNativeAd", "Helper.hideNativeAd",
            "Helper.showInterstitialAd", "Helper.showFullscreenAd", "Helper.showFullscreenAdOrNativeAd"
        }, SDKWrapper.shown);
    }

    [Fact]
    public void SkippedVideoResumesTimeAndAnUnknownFunctionDoesNothing()
    {
        AdManagero ads = Add<AdManagero>();
        ads.AdVideo = 1;
        Time.timeScale = 0;
        // An unknown function leaves the paused time scale at 0; only the skip report restores it
        // to 1.
        ads.AndroidCallUnity("{\"function\":\"onSomethingElse\"}");
        Assert.Equal(0, Time.timeScale);
        ads.AndroidCallUnity("{\"function\":\"onRewardedAdSkippedVideo\"}");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RewardAdWithNoVideoReadySaysSoAndWaits()
    {
        SDKWrapper.videoReady = false;
        // With no video loaded the ad is not asked for: a toast says to wait and the SDK sees no
        // call.
        Add<AdManagero>().RewardAd(null);
        Assert.Equal("正在加载广告，请稍后在试!", Toast.shown);
        Assert.Empty(SDKWrapper.shown);
    }

    [Fact]
    public void LosingFocusPausesTheGame()
    {
        GameObject manager = Add<AdManagero>().gameObject;
        manager.SendMessage("OnApplicationFocus", false);
        Assert.Equal(0, Time.timeScale);
        manager.SendMessage("OnApplicationFocus", true);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameToolsToastOnAndroidAndTellTheLocalTime()
    {
        GameTools.ShowTip("tip");
        Assert.Equal("tip", Toast.shown);
        Application.platform = RuntimePlatform.WindowsEditor;
        // Outside Android ShowTip shows nothing, so the last toast is still tip.
        GameTools.ShowTip("elsewhere");
        Assert.Equal("tip", Toast.shown);
        GameTools.AndroidToast("500");
        Assert.Equal("您获得了500星星", Toast.shown);
        // This is milliseconds since the Unix epoch counted on the local clock (DateTime.Now),
        // with a second allowed either way.
        long now = (long)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalMilliseconds;
        Assert.InRange(GameTools.timeInMillis(), now - 1000, now + 1000);
    }
}
