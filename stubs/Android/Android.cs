// Stands in for Android (no device here): the Unity activity and the toast, with only the members the scripts call.
using System;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly android.app.Activity currentActivity = new android.app.Activity();
    }
}

namespace android.app
{
    public class Activity
    {
        public object getApplicationContext() => this;

        // There is one thread here, so the UI thread is this one.
        public void runOnUiThread(AndroidJavaRunnable runnable) => runnable();
    }
}

namespace android.widget
{
    public class Toast
    {
        public const int LENGTH_LONG = 1;

        // The text of the last toast shown.
        public static string shown;

        string text;

        public static Toast makeText(object context, string text, int duration) => new Toast { text = text };

        public void show()
        {
            Console.WriteLine("[toast] " + text);
            shown = text;
        }
    }
}
