/*
 * Checks each rewarded ad by calling the method that requests it, then replaying the SDK's
 * completion message through AndroidCallUnity, as VideoComplete does. The Test case pays without
 * that message. The constructor saves 100 stars, so a 500-star reward reads 600.
 */
using android.widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each reward is asked for with its button, then paid when the ad SDK reports the video finished.
public class RewardJobs : SceneTest
{
    readonly AdManagero ads;
    readonly GameManager game;
    readonly Text money;

    public RewardJobs()
    {
        PlayerPrefs.SetInt("score", 100);
        ads = Add<AdManagero>("AdManager");
        game = Add<GameManager>("GameManager");
        game.revivePanel = new GameObject("RevivePanel");
        game.notCoinPanel = new GameObject("NotCoinPanel");
        game.startPanel = new GameObject("StartPanel");
        money = Add<Text>("Money");
        Add<ShopManager>("Shop").moneyText = money;
    }

    void VideoComplete() => ads.AndroidCallUnity("{\"function\":\"onRewardedAdVideoComplete\"}");

    /// <summary>
    /// Stars must agree in three places: the saved score, the shop's money text and the game
    /// manager's score.
    /// </summary>
    void AssertStars(int stars)
    {
        Assert.Equal(stars, PlayerPrefs.GetInt("score"));
        Assert.Equal(stars.ToString(), money.text);
        Assert.Equal(stars, game.score);
    }

    [Fact]
    public void ReviveAdHidesTheRevivePanel()
    {
        ads.CallMoneyAds();
        VideoComplete();
        Assert.False(game.revivePanel.activeSelf);
    }

    [Fact]
    public void StarsAdAdds500ToTheSavedStars()
    {
        ads.CallMoneyAd();
        VideoComplete();
        AssertStars(600);
        Assert.Equal("您获得了500星星", Toast.shown);
        Assert.False(game.notCoinPanel.activeSelf);
    }

    [Fact]
    public void UnlockAdUnlocksOnlyItsItem()
    {
        // A second locked item checks that the callback unlocks only the item that asked for the
        // ad.
        AdLocks item = Add<AdLocks>("Item");
        item.lockObject = new GameObject("Lock");
        AdLocks other = Add<AdLocks>("Other");
        other.lockObject = new GameObject("Lock");
        item.CallUnlockAd();
        VideoComplete();
        Assert.False(item.lockObject.activeSelf);
        Assert.True(other.lockObject.activeSelf);
        Assert.Equal("解锁该物品！", Toast.shown);
    }

    [Fact]
    public void SkinAdPutsThePagesSkinOnAndStarts()
    {
        SelectSkins skins = Skins();
        // The page index picks the skin, so index 2 must put skin[2]'s texture on the player
        // material.
        ScrollPanels.Instances.pageIndex = 2;
        ads.TestSkin();
        VideoComplete();
        Assert.Same(skins.skin[2].texture, skins.playerMat.mainTexture);
        Assert.False(game.startPanel.activeSelf);
    }

    [Fact]
    public void TestAdds500ToTheSavedStars()
    {
        ads.Test();
        AssertStars(600);
    }
}
