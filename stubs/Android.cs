// Stand-in for Unity's Android bridge and for the Java classes it reaches: a Java class name resolves
// to the C# class of the same full name below, and the Android UI thread runs at the end of a frame.
// The cross-promotion classes stand in for the Java cross-promotion library, an ad service.
using System;
using UnityEngine;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        protected Type type;
        object target;

        internal AndroidJavaObject(object target)
        {
            this.target = target;
            type = target?.GetType();
        }

        public void Call(string methodName, params object[] args) => type.GetMethod(methodName).Invoke(target, args);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null) => type = Type.GetType(className);

        public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);

        public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);
    }
}

namespace com.unity3d.player
{
    /// <summary>Its one instance stands for the current activity.</summary>
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject(new UnityPlayer());

        public void runOnUiThread(AndroidJavaRunnable action) => Engine.uiThread.Add(action);
    }
}

namespace com.veldalio.crosspromotion
{
    public class LogEx
    {
        static bool debug;

        public static void setDebug(bool value) => debug = value;

        internal static void d(string message)
        {
            if (debug)
                Console.WriteLine("cp: " + message);
        }
    }

    /// <summary>
    /// Each request marks its content loaded once init ran; what is shown is printed and stays open
    /// until hidden or closed by the back key.
    /// </summary>
    public class ZYCrossPromotion
    {
        static AndroidJavaObject context;
        static bool inited, exitLoaded, popWindowLoaded, popBlockLoaded, leftApp;
        static string open;

        static ZYCrossPromotion()
        {
            // The app paused while a promotion is open: the user left through it.
            Engine.paused += pause => leftApp |= pause && open != null;
        }

        public static void setCurrentContext(AndroidJavaObject activity) => context = activity;

        public static void init()
        {
            inited = context != null;
            LogEx.d("init");
        }

        public static void requestExitCP() => exitLoaded = inited;

        public static void requestNewPopWindow() => popWindowLoaded = inited;

        public static void requestPopBlock() => popBlockLoaded = inited;

        public static bool isPopWindowDataLoaded() => popWindowLoaded;

        public static void showPopWindow()
        {
            if (popWindowLoaded)
                Open("pop window");
        }

        public static void showPopBlock(int left, int top, int size, bool useAnim)
        {
            if (popBlockLoaded)
                Open($"pop block at {left},{top} size {size}" + (useAnim ? " animated" : ""));
        }

        public static void hidePopBlock()
        {
            if (open != null && open.StartsWith("pop block"))
                onBackPressed();
        }

        public static void showFullCp()
        {
            if (inited)
                Open("full screen");
        }

        public static bool onBackPressed()
        {
            if (open == null)
                return false;
            Console.WriteLine("cp: close " + open);
            open = null;
            return true;
        }

        /// <summary>The exit prompt, answered as if the user confirmed: the app quits.</summary>
        public static void showExitCP()
        {
            Console.WriteLine("cp: exit prompt" + (exitLoaded ? " with promotion" : ""));
            Application.Quit();
        }

        public static bool getLeaveAppState() => leftApp;

        static void Open(string what)
        {
            open = what;
            Console.WriteLine("cp: show " + what);
        }
    }
}
