/*
 * Static helpers for the current time and Android toast messages. timeInMillis returns
 * milliseconds since a fixed epoch. Each toast method fetches the current Unity activity, its
 * application context and the Toast class, then posts makeText and show onto the Android UI thread
 * through runOnUiThread. The methods differ only in their text and in whether they check the
 * platform first: ShowTip shows the caller's text, AndroidToast places the given amount inside a
 * fixed sentence, and the rest show fixed messages.
 */
using System;
using UnityEngine;


public class GameTools
{
    public static long timeInMillis()
    {
        // Ticks are 100-nanosecond units. DateTime.Now is local time, so the result includes the
        // device's time-zone offset.
        long ticks = DateTime.Now.Ticks;
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // Integer division by TicksPerMillisecond truncates, giving whole milliseconds.
        return (ticks - dt.Ticks) / TimeSpan.TicksPerMillisecond;
    }


    //使用android原生吐司,尝试性调用
    public static void ShowTip(string text)
    {
        // Does nothing on every other platform, including the editor.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
            AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            // The lambda captures toast, context and text and uses them later on the UI thread.
            currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                // LENGTH_LONG is read from the Java class rather than written as a number.
                AndroidJavaObject javaObject = toast.CallStatic<AndroidJavaObject>("makeText", context, text, toast.GetStatic<int>("LENGTH_LONG"));
                javaObject.Call("show");
            }));
        }
    }

    /// <summary>
    /// Follows the same toast pattern as ShowTip but has no platform check. text goes inside a
    /// fixed sentence, as when RewardAds passes "500".
    /// </summary>
    public static void AndroidToast(string text)
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject javaObject = toast.CallStatic<AndroidJavaObject>("makeText", context, "您获得了"+text + "星星", toast.GetStatic<int>("LENGTH_LONG"));
            javaObject.Call("show");
        }));
    }

    /// <summary>
    /// Shows a fixed message and otherwise matches AndroidToast.
    /// </summary>
    public static void AndroidToastAgain()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject javaObject = toast.CallStatic<AndroidJavaObject>("makeText", context, "您已经领取过该奖励!", toast.GetStatic<int>("LENGTH_LONG"));
            javaObject.Call("show");
        }));
    }

    /// <summary>
    /// Shows a fixed message and otherwise matches AndroidToast.
    /// </summary>
    public static void AndroidToastReward()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject javaObject = toast.CallStatic<AndroidJavaObject>("makeText", context, "请上次领完24小时后再来领取！", toast.GetStatic<int>("LENGTH_LONG"));
            javaObject.Call("show");
        }));
    }

    /// <summary>
    /// Shows a fixed message and otherwise matches AndroidToast.
    /// </summary>
    public static void AndroidToastAdTips()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject javaObject = toast.CallStatic<AndroidJavaObject>("makeText", context, "解锁该物品！", toast.GetStatic<int>("LENGTH_LONG"));
            javaObject.Call("show");
        }));
    }

    /// <summary>
    /// AdManagero.RewardAd calls this on Android when its ad handler was not created.
    /// </summary>
    public static void AndroidToastAdTipsAd()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject javaObject = toast.CallStatic<AndroidJavaObject>("makeText", context, "暂无广告！", toast.GetStatic<int>("LENGTH_LONG"));
            javaObject.Call("show");
        }));
    }


}
