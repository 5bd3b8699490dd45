using LitJson;
using System;
using UnityEngine;

public class ADclass
{
    public string function;
    public string message;
    public string position;
}
public class AdManagero : MonoBehaviour
{
    private static AdManagero _instance;
    public static AdManagero instance => _instance;

    public AndroidJavaClass AdHandler;//广告变量
    public AndroidJavaClass AdHelperHandler;//信息流广告
    ADclass aDclass;

    /*
     * 1复活  2金币奖励 3解锁道具  4切换皮肤
     * */
    public int AdVideo = 0;
    private static int FailedNum;
    private float CallBannerTime;
    private bool BannerIsClose;

    void Awake()
    {
        _instance = this;
        #if UNITY_ANDROID
        AdHandler = new AndroidJavaClass("com.changwansk.sdkwrapper.SDKWrapper");
        AdHelperHandler = new AndroidJavaClass("com.changwan.game.Helper");
        #endif
    }

    T CallAndroidStaticFunc<T>(string adFuncName)
    {
        if (AdHandler != null)
            return AdHandler.CallStatic<T>(adFuncName);
        return default(T);
    }

    void CallAndroidStaticFunc(string adFuncName)
    {
        if (AdHandler != null)
            AdHandler.CallStatic(adFuncName);
    }

    public void AndroidCallUnity(String msg)
    {
        aDclass = JsonMapper.ToObject<ADclass>(msg);
        string function = aDclass.function;
        switch (function)
        {
            case "onAdFailed":
                break;
            case "onAdSuccess":
                break;
            case "onRewardedAdVideoComplete":
                RewardAds();
                break;
            case "BannerClose":
                //广告关闭
                BannerIsClose = false;
                break;
            case "onRewardedAdSkippedVideo":
                    Time.timeScale = 1;
                break;
            default:
                break;
        }




    }
    //Banner
    public void Banner(string InteAdCodeId)
    {
        CallBannerTime = 0;
        BannerIsClose = true;
        if (AdHandler != null)
        {
            
            AdHandler.CallStatic("showBannerAd");
            
        }

    }

    //Helper 展示Banner
    public void showBannerview()
    {
        if (AdHelperHandler != null)
        {
        
            Debug.Log("展示banner广告");
            AdHelperHandler.CallStatic("showBannerAdView");
            
       
        }
    }

    public void hideBanner()
    {
        if (AdHelperHandler != null)
        {
            
                Debug.Log("隐藏banner");
                AdHelperHandler.CallStatic("hideBanner");
         
        }

    }

    public void showNativeAd()
    {
        if (AdHelperHandler != null)
        {
            Debug.Log("展示信息流");
            AdHelperHandler.CallStatic("showNativeAd");
        }
    }

    public void hideNativeAd()
    {
        if (AdHelperHandler != null)
        {
            Debug.Log("隐藏信息流");
            AdHelperHandler.CallStatic("hideNativeAd");
        }
    }

    //插屏
    public void ShowHelperInersitialAd()
    {
        if (AdHelperHandler != null)
        {
        
            Debug.Log("展示信息流插屏广告");
            AdHelperHandler.CallStatic("showInterstitialAd");
              
        }
    }
    //插屏
    public void InterstitialAd(string InteAdCodeId)
    {
        if (AdHandler != null)
        {
            Debug.Log("展示插屏");
            AdHandler.CallStatic("showInterstitialAd");

        }
    }

    //激励
    public void RewardAd(string InteAdCodeId)
    {
        if (AdHandler != null)
        {
            if (!CallAndroidStaticFunc<bool>("isRewardedVideoAdReady"))
            {
                GameTools.ShowTip("正在加载广告，请稍后在试!");
                return;
            }
            AdHandler.CallStatic("showRewardedAd");

        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            GameTools.AndroidToastAdTipsAd();
        }

    }


    //全屏
    public void FullRewardAd(string InteAdCodeId)
    {
        if (AdHandler != null)
        {
            AdHandler.CallStatic("showFullscreenAd");
        }

    }

    //Helper全屏
    public void showHelperFullRewardAd()
    {
        if (AdHelperHandler != null)
        {
            
            Debug.Log("展示全屏视频");
            AdHelperHandler.CallStatic("showFullscreenAd");
            
        }
    
    }

    public void showHelperFullRewardAdorNativeAd()
    {
        if (AdHelperHandler != null)
        {
           
                Debug.Log("展示全屏视频或信息流插屏");
                AdHelperHandler.CallStatic("showFullscreenAdOrNativeAd");
          


        }
    }
    //全屏失败的时候 专用
    public void FullRewardFailedAd(string InteAdCodeId)
    {
        if (AdHandler != null)
        {

            AdHandler.CallStatic("showFullscreenAd");
        }
    }


    /// <summary>
    /// 闪屏
    /// </summary>
    /// <param name="InteAdCodeId"></param>
    public void SpalshAd(string InteAdCodeId)
    {
        if (AdHandler != null)
        {
            AdHandler.CallStatic("showSplashAd");
        }
    }

    public void RewardAds()
    {
        switch (AdVideo)
        {
            case 1:
                Singleton<GameManager>.Instance.Revive();
                break;
            case 2:
                int AllMoney = GameManager.instance.score + 500;
                PlayerPrefs.SetInt("score", AllMoney);
                Singleton<ShopManager>.Instance.UpdateMoney();
                //商城钱数
                int permoney = PlayerPrefs.GetInt("score", 0);
                GameManager.instance.Score = permoney;

                GameTools.AndroidToast("500");
                GameManager.instance.NotCionClosePanel();
                break;
            case 3:
                AdLocks.instances.AdLockReward();
                break;

            case 4:
                SelectSkins.Instances.SetSkin();
                GameManager.instance.StartGame();
                break;
        }
    }


    //获取得钻石的广告
    public void CallMoneyAd()
    {
        AdVideo = 2;
        RewardAd("YOUR_REWARD_AD_ID");
    }


    //复活的广告
    public void CallMoneyAds()
    {
        AdVideo = 1;
        RewardAd("YOUR_REVIVE_AD_ID");
    }

    void OnApplicationFocus(bool focus)
    {
        Debug.Log("application 是否聚焦: " + focus);//可以通过这个标签来调试，手机连在了电脑上打开Logcat输出插件，在Unity编辑中的控制台中也可以看到输出信息
        if (focus == true)
        {
            Time.timeScale = 1;//恢复游戏时间
        }
        else
        {
            Time.timeScale = 0;//暂停游戏时间
            
        }
    }
    public void getReward(string rewardCode)
    {
    }


   
    public void Test()
    {
        int AllMoney = GameManager.instance.score + 500;
        PlayerPrefs.SetInt("score", AllMoney);
        Singleton<ShopManager>.Instance.UpdateMoney();
        //商城钱数
        int permoney = PlayerPrefs.GetInt("score", 0);
        GameManager.instance.Score = permoney;
    }

    public void TestSkin()
    {
        AdVideo = 4;
        RewardAd("YOUR_SKIN_AD_ID");
    }


}
