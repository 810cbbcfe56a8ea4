/*
 * Measures the screen notch on Android through JNI and reports it to a callback rather than as a
 * return value. Each query loads the Java helper class com.utils.notch.NotchUtils, asks it for the
 * notch size of an activity, and, when its IsAndroidP call returns true, replaces that value with
 * one derived from Unity's Screen.safeArea. The two GetNotchHeight overloads differ only in
 * whether the caller passes the activity or it is read from UnityPlayer.currentActivity. A missing
 * class, missing activity or Java exception is logged and reported as 0, and a null callback is
 * allowed.
 */
using System;
using UnityEngine;

namespace UI.Common
{
    public class NotchUtils
    {
        /// <summary>
        /// Returns null, after logging the exception, when the Java class cannot be created.
        /// </summary>
        private static AndroidJavaClass getNotchUtilsAndroidClass()
        {
            AndroidJavaClass notchUtilsClass = null;
            try
            {
                notchUtilsClass = new AndroidJavaClass("com.utils.notch.NotchUtils");
            }
            catch(Exception err)
            {
                UnityEngine.Debug.LogError("getNotchUtilsAndroidClass error, error:" + err);
            }

            return notchUtilsClass;
        }

        /// <summary>
        /// Reads the static currentActivity field of Unity's player class. Returns null, after
        /// logging an error, when that fails.
        /// </summary>
        private static AndroidJavaObject getCurAndroidActivity()
        {
            try
            {
                var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");       
                return unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch(Exception err)
            {
                UnityEngine.Debug.LogError("getCurAndroidActivity error, error:" + err);
                return null;
            }
        }

        /// <summary>
        /// Runs synchronously: the callback is invoked before this returns, with the measured
        /// height on success and 0 on any failure.
        /// </summary>
        public static void GetNotchHeight(AndroidJavaObject currentActivity, Action<float> callback)
        {
            AndroidJavaClass notchUtilsClass = getNotchUtilsAndroidClass();

            if (notchUtilsClass != null && currentActivity != null)
            {
                try
                {
                    float notchHeight = 0f;
                    // The helper's int result is converted to float and stays the answer unless
                    // IsAndroidP reports true.
                    notchHeight = notchUtilsClass.CallStatic<int>("GetNotchData", currentActivity);
                    if (notchUtilsClass.CallStatic<bool> ("IsAndroidP")) {
                        notchHeight = getNotchHeightBySafeArea ();
                    }

                    // Cleared before the call, so a callback that throws is not called again with
                    // 0 by the catch below.
                    Action<float> measured = callback;
                    callback = null;
                    if (measured != null)
                    {
                        measured(notchHeight);
                    }
                }
                catch(Exception err)
                {
                    UnityEngine.Debug.LogError("CallStaticMethod error, error:" + err);

                    if (callback != null)
                    {
                        callback(0);
                    }
                }
            }
            else
            {
                UnityEngine.Debug.LogError("notchUtilsClass or currentActivity is null!!!");

                if (callback != null)
                {
                    callback(0);
                }
            }
        }

        /// <summary>
        /// Same flow as the overload above, but reads the activity itself; a failed read also leads
        /// to the callback getting 0.
        /// </summary>
        public static void GetNotchHeight(Action<float> callback)
        {
            AndroidJavaClass notchUtilsClass = getNotchUtilsAndroidClass();
            AndroidJavaObject curActivity = getCurAndroidActivity();

            if (notchUtilsClass != null && curActivity != null)
            {
                try
                {
                    float notchHeight = 0f;
                    notchHeight = notchUtilsClass.CallStatic<int>("GetNotchData", curActivity);
                    if (notchUtilsClass.CallStatic<bool> ("IsAndroidP")) {
                        notchHeight = getNotchHeightBySafeArea ();
                    }

                    // Cleared before the call, so a callback that throws is not called again with
                    // 0 by the catch below.
                    Action<float> measured = callback;
                    callback = null;
                    if (measured != null)
                    {
                        measured(notchHeight);
                    }
                }
                catch(Exception err)
                {
                    UnityEngine.Debug.LogError("CallStaticMethod error, error:" + err);

                    if (callback != null)
                    {
                        callback(0);
                    }
                }
            }
            else
            {
                UnityEngine.Debug.LogError("notchUtilsClass or currentActivity is null!!!");

                if (callback != null)
                {
                    callback(0);
                }
            }
        }

        /// <summary>
        /// Measures from Screen.safeArea in pixels for the current orientation. Example: portrait,
        /// Screen.height 2340 and a safe area height of 2260 give 80. Upside-down portrait uses the
        /// safe area's y offset, landscape left its x offset, landscape right the width minus the
        /// safe width; any other orientation, such as auto-rotation, gives 0.
        /// </summary>
        private static float getNotchHeightBySafeArea()
        {
            var width = Screen.width;
            var height = Screen.height;

            float notchHeight = 0;

            var orientation = Screen.orientation;
            switch (orientation)
            {
                case (ScreenOrientation.Portrait):
                    notchHeight = height - Screen.safeArea.height;
                    break;
                case (ScreenOrientation.PortraitUpsideDown):
                    notchHeight = Screen.safeArea.y;
                    break;
                case (ScreenOrientation.LandscapeLeft):
                    notchHeight = Screen.safeArea.x;
                    break;
                case (ScreenOrientation.LandscapeRight):
                    notchHeight = width - Screen.safeArea.width;
                    break;
                default:
                    notchHeight = 0;
                    break;
            }

            return notchHeight;
        }
    }
}
