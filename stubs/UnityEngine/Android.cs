// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable) and
// for the phone side that it reaches by name: com.unity3d.player.UnityPlayer with the activity's ad
// calls (a plain stand-in of the ad service: it prints what it does, and an ad that it shows answers
// onAdShow through UnitySendMessage), and android.widget.Toast. A class or method that the phone side
// lacks throws, as JNI would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        readonly object target;
        readonly Type type;

        internal AndroidJavaObject(object target, Type type)
        {
            this.target = target;
            this.type = type;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Wrap<T>(Invoke(methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo field = type.GetField(fieldName) ?? throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
            return Wrap<T>(field.GetValue(null));
        }

        /// <summary>
        /// Releases nothing in this stub; Unity's Dispose frees the underlying Java reference.
        /// </summary>
        public void Dispose()
        {
        }

        object Invoke(string methodName, object[] args)
        {
            MethodInfo method = type.GetMethod(methodName) ?? throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return method.Invoke(target, args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray());
        }

        static T Wrap<T>(object value)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value, value.GetType()) : (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
        {
            { "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
            { "android.widget.Toast", typeof(Toast) },
        };

        public AndroidJavaClass(string className)
            : base(null, classes.TryGetValue(className, out Type type) ? type : throw new Exception("java.lang.ClassNotFoundException: " + className))
        {
        }
    }

    /// <summary>The phone side's UnityPlayer: its activity, and UnitySendMessage, by which the phone calls the game.</summary>
    public static class UnityPlayer
    {
        public static readonly object currentActivity = new Activity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            // Calls the method at once on the calling thread; Unity queues messages sent from the
            // phone side and delivers them in its player loop.
            GameObject target = GameObject.Find(objectName);
            if (target == null) Debug.Log("UnitySendMessage: no object " + objectName);
            else target.SendMessage(methodName, message);
        }
    }

    class Activity
    {
        static void Say(string text) { Console.WriteLine("phone: " + text); }

        static void Shown(string ad)
        {
            Say(ad + " shown");
            UnityPlayer.UnitySendMessage("SDKManager", "onAdShow", ad);
        }

        public void loadGDTRewardVideo() { Say("reward video loaded"); }
        public void showGDTRewardVideo() { Shown("reward video"); }
        public void showAD() { Shown("interstitial"); }
        public void UShowBanner() { Shown("banner"); }
        public void UCloseBanner() { Say("banner closed"); }
        public void UShowInterstitialAd(int id) { Shown("interstitial " + id); }
        public void UShowInterstitialAd2(int id) { Shown("interstitial2 " + id); }
        /// <summary>
        /// Runs the runnable at once; Android's runOnUiThread posts it to the UI thread unless it
        /// is called from that thread.
        /// </summary>
        public void runOnUiThread(AndroidJavaRunnable runnable) { runnable(); }

        public void UQuitGame(Activity activity)
        {
            Say("quit");
            Engine.quit = true;
        }
    }

    class Toast
    {
        public static int LENGTH_LONG = 1;
        string text;

        public static Toast makeText(Activity context, string text, int duration) { return new Toast { text = text }; }
        public void show() { Console.WriteLine("phone: toast " + text); }
    }
}
