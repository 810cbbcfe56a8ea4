/*
 * Holds the current platform and bridges to the Android activity. TryCreatePlatformMgr makes sure
 * one PlatformMgr exists in GI.platformMgr, and Init fixes the platform. Messages from the native
 * side arrive in OnRecvPlatformMsg and are forwarded as game events. The Call*Method helpers
 * invoke methods on the Unity player's current activity.
 */
using System;
using UnityEngine;

namespace Game.Platform
{
    public class PlatformMgr : MonoBehaviour
    {
        /// <summary>
        /// Stays Editor until Init runs; Init switches it to Android, so isEditor is true only
        /// before then.
        /// </summary>
        protected EPlatform _eplatform = EPlatform.Editor;
        public EPlatform platform
        {
            get
            {
                return _eplatform;
            }
        }
        public byte platformID
        {
            get
            {
                return (byte)_eplatform;
            }
        }

        public static void TryCreatePlatformMgr()
        {
            // An instance already in the scene is reused; a new PlatformMgr object is created only
            // when none exists.
            GI.platformMgr = GameObject.FindObjectOfType<PlatformMgr>();
            if (GI.platformMgr != null)
            {
                return;
            }
            var go = new GameObject("PlatformMgr");
            GI.platformMgr = go.AddComponent<PlatformMgr>();
        }

        public virtual void Init()
        {
            if (GI.util.isGameEnv)
            {
                // Kept across scene loads only in the game environment.
                DontDestroyOnLoad(this);
            }
            _eplatform = EPlatform.Android;
        }



        protected string[] m_split;
        protected int m_funcId;
        protected string m_paramStr;
        public virtual void OnRecvPlatformMsg(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            GI.Log("OnRecvPlatformMsg:" + msg);
            // Messages take the form "id|param": "12|abc" raises event 12 with "abc". Parts after
            // a second '|' are dropped. A non-numeric id makes int.Parse throw, and a message
            // without '|' has no m_split[1]. The fields hold the last message received.
            m_split = msg.Split('|');
            m_funcId = int.Parse(m_split[0]);
            m_paramStr = m_split[1];
            GI.evtMgr.Event(m_funcId, m_paramStr);
        }

        public virtual void RecvPlatformLog(string msg)
        {
            GI.Log("from platform log:" + msg);
        }
        public virtual void RecvPlatformLogError(string msg)
        {
            GI.Log("from platform logerror:" + msg);
        }

        public bool isEditor
        {
            get { return _eplatform == EPlatform.Editor; }
        }
        public bool isAndroid
        {
            get { return _eplatform == EPlatform.Android; }
        }
        public bool isIOS
        {
            get { return _eplatform == EPlatform.iOS; }
        }


        AndroidJavaObject GetCurAndroidActivity()
        {
            // The Java handles are released once used.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                // The activity object is returned to the caller, whose using declaration disposes
                // it.
                return jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        public void CallMethod(string methodName, string args = null)
        {
            using AndroidJavaObject curActivity = GetCurAndroidActivity();
            // Only the Java call is guarded; an exception while getting the activity reaches the
            // caller. Null or empty args calls the method with no parameters, otherwise with the
            // single string.
            try
            {
                if (string.IsNullOrEmpty(args))
                    curActivity.Call(methodName);
                else
                    curActivity.Call(methodName, args);
            }
            catch (Exception ex)
            {
                GI.LogWarn("CallMethod " + methodName + " error: " + ex.ToString());
            }

        }
        public int CallIntMethod(string methodName, string args = null)
        {
            using AndroidJavaObject curActivity = GetCurAndroidActivity();
            try
            {
                return string.IsNullOrEmpty(args) ?
                    curActivity.Call<int>(methodName) :
                        curActivity.Call<int>(methodName, args);
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings and return a fallback: 0 here, false from
                // CallBoolMethod and an empty string from CallStringMethod.
                GI.LogWarn("CallIntMethod " + methodName + " error: " + ex.ToString());
                return 0;
            }
        }
        public bool CallBoolMethod(string methodName, string args = null)
        {
            using AndroidJavaObject curActivity = GetCurAndroidActivity();
            try
            {
                return string.IsNullOrEmpty(args) ?
                    curActivity.Call<bool>(methodName) :
                        curActivity.Call<bool>(methodName, args);
            }
            catch (Exception ex)
            {
                GI.LogWarn("CallBoolMethod " + methodName + " error: " + ex.ToString());
                return false;
            }
        }
        public string CallStringMethod(string methodName, string args = null)
        {
            using AndroidJavaObject curActivity = GetCurAndroidActivity();
            try
            {
                return string.IsNullOrEmpty(args) ?
                    curActivity.Call<string>(methodName) :
                        curActivity.Call<string>(methodName, args);
            }
            catch (Exception ex)
            {
                GI.LogWarn("CallStringMethod " + methodName + " error: " + ex.ToString());
                return string.Empty;
            }
        }

    }
}
