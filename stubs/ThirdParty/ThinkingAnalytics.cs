// Stand-in for the ThinkingAnalytics SDK: keeps what it would report in a list (for tests) instead of sending it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ThinkingAnalytics
{
    [Flags]
    public enum AUTO_TRACK_EVENTS
    {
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

    /// <summary>
    /// Every appId argument is ignored, so all calls share one static state, unlike the SDK, which
    /// routes each call to the instance for that app id, including one made by CreateLightInstance.
    /// </summary>
    public class ThinkingAnalyticsAPI : MonoBehaviour
    {
        public enum NetworkType
        {
            DEFAULT = 1
        }

        public struct Token { }

        public class Record
        {
            public string Method;
            public string EventName;
            public Dictionary<string, object> Properties;
        }

        public bool enableLog = true;
        public NetworkType networkType = NetworkType.DEFAULT;
        public Token[] tokens = new Token[1];

        public static readonly List<Record> Records = new List<Record>();
        public static string AccountId;
        public static IDynamicSuperProperties DynamicSuperProperties;
        public static AUTO_TRACK_EVENTS AutoTrackEvents;
        /// <summary>
        /// A new GUID on each run of the program, whereas the SDK keeps its device id across
        /// launches.
        /// </summary>
        private static readonly string deviceId = Guid.NewGuid().ToString();
        private static string distinctId = deviceId;
        private static readonly Dictionary<string, object> superProperties = new Dictionary<string, object>();
        private static bool trackingEnabled = true;

        // Clears everything recorded and kept (for tests).
        public static void ClearRecords()
        {
            Records.Clear();
            AccountId = null;
            superProperties.Clear();
            DynamicSuperProperties = null;
            AutoTrackEvents = 0;
            trackingEnabled = true;
        }

        private static void Rec(string method, string eventName = null, Dictionary<string, object> props = null)
        {
            Records.Add(new Record { Method = method, EventName = eventName, Properties = props });
        }

        private static void UserRec(string method, Dictionary<string, object> props = null)
        {
            if (trackingEnabled)
            {
                Rec(method, null, props == null ? null : new Dictionary<string, object>(props));
            }
        }

        public static void Identify(string distinctId, string appId = "") { ThinkingAnalyticsAPI.distinctId = distinctId; Rec("Identify"); }
        public static string GetDistinctId(string appId = "") { return distinctId; }
        public static void Login(string account, string appId = "") { AccountId = account; Rec("Login"); }
        public static void Logout(string appId = "") { AccountId = null; Rec("Logout"); }
        public static void Flush(string appId = "") { Rec("Flush"); }
        /// <summary>
        /// Only stores the flags; nothing is tracked automatically here, unlike the SDK, which then
        /// reports those app events itself.
        /// </summary>
        public static void EnableAutoTrack(AUTO_TRACK_EVENTS events, string appId = "") { AutoTrackEvents = events; Rec("EnableAutoTrack"); }

        public static void Track(string eventName, string appId = "") { TrackImpl(eventName, null); }
        public static void Track(string eventName, Dictionary<string, object> properties, string appId = "") { TrackImpl(eventName, properties); }
        /// <summary>
        /// The date is ignored here, while the SDK uses it as the event's time.
        /// </summary>
        public static void Track(string eventName, Dictionary<string, object> properties, DateTime date, string appId = "") { TrackImpl(eventName, properties); }

        // Merges super properties, then the dynamic ones, then the event's own, as the SDK does.
        private static void TrackImpl(string eventName, Dictionary<string, object> properties)
        {
            if (!trackingEnabled)
            {
                return;
            }
            Dictionary<string, object> all = new Dictionary<string, object>(superProperties);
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
            Rec("Track", eventName, all);
        }

        public static void SetSuperProperties(Dictionary<string, object> superProperties, string appId = "")
        {
            foreach (KeyValuePair<string, object> kv in superProperties)
            {
                ThinkingAnalyticsAPI.superProperties[kv.Key] = kv.Value;
            }
        }

        public static void UnsetSuperProperty(string property, string appId = "") { superProperties.Remove(property); }
        public static Dictionary<string, object> GetSuperProperties(string appId = "") { return new Dictionary<string, object>(superProperties); }
        public static void ClearSuperProperties(string appId = "") { superProperties.Clear(); }
        public static void TimeEvent(string eventName, string appId = "") { Rec("TimeEvent", eventName); }

        public static void UserSet(Dictionary<string, object> properties, string appId = "") { UserRec("UserSet", properties); }
        public static void UserSet(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserSet", properties); }
        /// <summary>
        /// The property names are dropped, so the record shows only that an unset was made, not
        /// which properties it named.
        /// </summary>
        public static void UserUnset(string property, string appId = "") { UserRec("UserUnset"); }
        public static void UserUnset(List<string> properties, string appId = "") { UserRec("UserUnset"); }
        public static void UserUnset(List<string> properties, DateTime dateTime, string appId = "") { UserRec("UserUnset"); }
        public static void UserSetOnce(Dictionary<string, object> properties, string appId = "") { UserRec("UserSetOnce", properties); }
        public static void UserSetOnce(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserSetOnce", properties); }
        public static void UserAdd(Dictionary<string, object> properties, string appId = "") { UserRec("UserAdd", properties); }
        public static void UserAdd(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserAdd", properties); }
        public static void UserAdd(string property, object value, string appId = "") { UserRec("UserAdd", new Dictionary<string, object> { { property, value } }); }
        public static void UserAppend(Dictionary<string, object> properties, string appId = "") { UserRec("UserAppend", properties); }
        public static void UserAppend(Dictionary<string, object> properties, DateTime dateTime, string appId = "") { UserRec("UserAppend", properties); }
        public static void UserDelete(string appId = "") { UserRec("UserDelete"); }
        public static void UserDelete(DateTime dateTime, string appId = "") { UserRec("UserDelete"); }

        /// <summary>
        /// Ignored here, as are CalibrateTime and CalibrateTimeWithNtp below, which in the SDK set
        /// the upload network and correct event times.
        /// </summary>
        public static void SetNetworkType(NetworkType networkType, string appId = "") { }
        public static string GetDeviceId() { return deviceId; }
        public static void SetDynamicSuperProperties(IDynamicSuperProperties dynamicSuperProperties, string appId = "") { DynamicSuperProperties = dynamicSuperProperties; }
        public static void OptOutTracking(string appId = "") { trackingEnabled = false; Rec("OptOutTracking"); }
        public static void OptOutTrackingAndDeleteUser(string appId = "") { trackingEnabled = false; Rec("OptOutTrackingAndDeleteUser"); }
        public static void OptInTracking(string appId = "") { trackingEnabled = true; Rec("OptInTracking"); }
        public static void EnableTracking(bool enabled, string appId = "") { trackingEnabled = enabled; Rec("EnableTracking"); }
        public static string CreateLightInstance(string appId = "") { return Guid.NewGuid().ToString(); }
        public static void CalibrateTime(long timestamp) { }
        public static void CalibrateTimeWithNtp(string ntpServer) { }
    }
}
