// Stand-in for the ThinkingAnalytics SDK: records every call it is sent (for tests) instead of reporting.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ThinkingAnalytics
{
    [Flags]
    public enum AUTO_TRACK_EVENTS
    {
        NONE = 0,
        APP_START = 1,
        APP_END = 2,
        APP_CRASH = 16,
        APP_INSTALL = 32,
        ALL = APP_START | APP_END | APP_CRASH | APP_INSTALL
    }

    public interface IDynamicSuperProperties
    {
        Dictionary<string, object> GetDynamicSuperProperties();
    }

    public class ThinkingAnalyticsAPI : MonoBehaviour
    {
        public enum NetworkType
        {
            DEFAULT = 1,
            WIFI = 2,
            ALL = 3
        }

        [Serializable]
        public struct Token
        {
            public string appid;
            public string serverUrl;
        }

        public class Record
        {
            public string Method;
            public string EventName;
            public Dictionary<string, object> Properties;
            public object Value;
            public DateTime? Time;
            public string AppId;
        }

        public bool enableLog = true;
        public NetworkType networkType = NetworkType.DEFAULT;
        public Token[] tokens = new Token[1];

        public static readonly List<Record> Records = new List<Record>();
        public static string DistinctId = Guid.NewGuid().ToString();
        public static string AccountId;
        public static readonly Dictionary<string, object> SuperProperties = new Dictionary<string, object>();
        public static IDynamicSuperProperties DynamicSuperProperties;
        public static AUTO_TRACK_EVENTS AutoTrackEvents;
        public static bool TrackingEnabled = true;
        public static NetworkType CurrentNetworkType = NetworkType.DEFAULT;
        public static long? CalibratedTime;
        public static string NtpServer;

        // Clears everything recorded and kept (for tests).
        public static void ClearRecords()
        {
            Records.Clear();
            AccountId = null;
            SuperProperties.Clear();
            DynamicSuperProperties = null;
            AutoTrackEvents = AUTO_TRACK_EVENTS.NONE;
            TrackingEnabled = true;
            CalibratedTime = null;
            NtpServer = null;
        }

        private static void Rec(string method, string eventName, Dictionary<string, object> props, object value, DateTime? time, string appId)
        {
            Records.Add(new Record { Method = method, EventName = eventName, Properties = props, Value = value, Time = time, AppId = appId });
        }

        private static void UserRec(string method, Dictionary<string, object> props, object value, DateTime? time, string appId)
        {
            if (TrackingEnabled)
            {
                Rec(method, null, props == null ? null : new Dictionary<string, object>(props), value, time, appId);
            }
        }

        public static void Identify(string distinctId, string appId = "") { DistinctId = distinctId; Rec("Identify", null, null, distinctId, null, appId); }
        public static string GetDistinctId(string appId = "") { return DistinctId; }
        public static void Login(string account, string appId = "") { AccountId = account; Rec("Login", null, null, account, null, appId); }
        public static void Logout(string appId = "") { AccountId = null; Rec("Logout", null, null, null, null, appId); }
        public static void Flush(string appId = "") { Rec("Flush", null, null, null, null, appId); }
        public static void EnableAutoTrack(AUTO_TRACK_EVENTS events, string appId = "") { AutoTrackEvents = events; Rec("EnableAutoTrack", null, null, events, null, appId); }

        public static void Track(string eventName, string appId = "") { TrackImpl(eventName, null, null, appId); }
        public static void Track(string eventName, Dictionary<string, object> properties, string appId = "") { TrackImpl(eventName, properties, null, appId); }
        public static void Track(string eventName, Dictionary<string, object> properties, DateTime date, string appId = "") { TrackImpl(eventName, properties, date, appId); }

        // Merges super properties, then the dynamic ones, then the event's own, as the SDK does.
        private static void TrackImpl(string eventName, Dictionary<string, object> properties, DateTime? date, string appId)
        {
            if (!TrackingEnabled)
            {
                return;
            }
            Dictionary<string, object> all = new Dictionary<string, object>(SuperProperties);
            Dictionary<string, object> dynamicProps = DynamicSuperProperties?.GetDynamicSuperProperties();
            foreach (Dictionary<string, object> d in new[] { dynamicProps, properties })
            {
                if (d != null)
                {
                    foreach (KeyValuePair<string, object> kv in d)
                    {
                        all[kv.Key] = kv.Value;
                    }
                }
            }
            Rec("Track", eventName, all, null, date, appId);
        }

        public static void SetSuperProperties(Dictionary<string, object> superProperties, string appId = "")
        {
            foreach (KeyValuePair<string, object> kv in superProperties)
            {
                SuperProperties[kv.Key] = kv.Value;
            }
        }

        public static void UnsetSuperProperty(string property, string appId = "") { SuperProperties.Remove(property); }
        public static Dictionary<string, object> GetSuperProperties(string appId = "") { return new Dictionary<string, object>(SuperProperties); }
        public static void ClearSuperProperties(string appId = "") { SuperProperties.Clear(); }
        public static void TimeEvent(string eventName, string appId = "") { Rec("TimeEvent", eventName, null, null, null, appId); }

        public static void UserSet(Dictionary<string, object> properties, string appId = "") { UserRec("UserSet", properties, null, null, appId); }
        public static void UserSet(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserSet", properties, null, dateTime, appId); }
        public static void UserUnset(string property, string appId = "") { UserRec("UserUnset", null, property, null, appId); }
        public static void UserUnset(List<string> properties, string appId = "") { UserRec("UserUnset", null, new List<string>(properties), null, appId); }
        public static void UserUnset(List<string> properties, DateTime dateTime, string appId = "") { UserRec("UserUnset", null, new List<string>(properties), dateTime, appId); }
        public static void UserSetOnce(Dictionary<string, object> properties, string appId = "") { UserRec("UserSetOnce", properties, null, null, appId); }
        public static void UserSetOnce(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserSetOnce", properties, null, dateTime, appId); }
        public static void UserAdd(Dictionary<string, object> properties, string appId = "") { UserRec("UserAdd", properties, null, null, appId); }
        public static void UserAdd(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserAdd", properties, null, dateTime, appId); }
        public static void UserAdd(string property, object value, string appId = "") { UserRec("UserAdd", new Dictionary<string, object> { { property, value } }, null, null, appId); }
        public static void UserAppend(Dictionary<string, object> properties, string appId = "") { UserRec("UserAppend", properties, null, null, appId); }
        public static void UserAppend(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserAppend", properties, null, dateTime, appId); }
        public static void UserDelete(string appId = "") { UserRec("UserDelete", null, null, null, appId); }
        public static void UserDelete(DateTime dateTime, string appId = "") { UserRec("UserDelete", null, null, dateTime, appId); }

        public static void SetNetworkType(NetworkType networkType, string appId = "") { CurrentNetworkType = networkType; }
        public static string GetDeviceId() { return "stand-in-device"; }
        public static void SetDynamicSuperProperties(IDynamicSuperProperties dynamicSuperProperties, string appId = "") { DynamicSuperProperties = dynamicSuperProperties; }
        public static void OptOutTracking(string appId = "") { TrackingEnabled = false; Rec("OptOutTracking", null, null, null, null, appId); }
        public static void OptOutTrackingAndDeleteUser(string appId = "") { TrackingEnabled = false; Rec("OptOutTrackingAndDeleteUser", null, null, null, null, appId); }
        public static void OptInTracking(string appId = "") { TrackingEnabled = true; Rec("OptInTracking", null, null, null, null, appId); }
        public static void EnableTracking(bool enabled, string appId = "") { TrackingEnabled = enabled; Rec("EnableTracking", null, null, enabled, null, appId); }
        public static string CreateLightInstance(string appId = "") { return Guid.NewGuid().ToString(); }
        public static void CalibrateTime(long timestamp) { CalibratedTime = timestamp; }
        public static void CalibrateTimeWithNtp(string ntpServer) { NtpServer = ntpServer; }
    }
}
