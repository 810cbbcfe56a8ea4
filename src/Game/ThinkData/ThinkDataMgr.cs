/*
 * Wraps ThinkingAnalyticsAPI calls for event tracking and user properties behind a singleton
 * created on first access. Start logs the user in, registers a DynamicProp as dynamic super
 * properties, enables all automatic tracking and calibrates time over NTP; Init only logs in.
 * Event and the UserSet family build property dictionaries from flat name-and-value argument lists
 * through getDictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using ThinkingAnalytics;
using UnityBase;
using UnityBase.Timer;
using Game;
using UnityBase.Res;

namespace Game.ThinkData
{
    /// <summary>
    /// 数据统计管理类
    /// </summary>
    public class ThinkDataMgr
    {
        private static ThinkDataMgr _instance;
        public static ThinkDataMgr Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ThinkDataMgr();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Builds properties from alternating name and value arguments. A non-null key adds value's
        /// text, split on '|', as a list. Pairs stop at the first null name. For key "items", value
        /// "a|b" and args "cost", 5, the result is items=["a","b"] and cost=5.
        /// </summary>
        private Dictionary<string, object> getDictionary(string key, object value, params object[] args)
        {
            Dictionary<string, object> paramater = new Dictionary<string, object>();
            if (key != null)
            {
                // A value with no '|' still becomes a one-element list.
                List<string> list = new List<string>(value.ToString().Split('|'));
                paramater.Add(key, list);
            }
            for (int i = 0; i < args.Length; i += 2)
            {
                if (args[i] == null)
                {
                    break;
                }
                else
                {
                    paramater.Add(args[i].ToString(), args[i + 1]);
                }
            }

            return paramater;
        }

        /// <summary>
        /// Created by Start, or by SetDynamicProps when Start hasn't run yet; Start always replaces
        /// any earlier instance.
        /// </summary>
        private DynamicProp _dynamicProp = null;
        public void Init(string userID)
        {
            //登陆用户
            ThinkingAnalyticsAPI.Login(userID);
        }

        public void Start(string distinctId)
        {
            //登陆用户
            ThinkingAnalyticsAPI.Login(distinctId);
            //启用自动采集 开始 -----------
            //设置每次启动时更新的通用属性
            _dynamicProp = new DynamicProp();
            ThinkingAnalyticsAPI.SetDynamicSuperProperties(_dynamicProp);
            //开启自动采集
            ThinkingAnalyticsAPI.EnableAutoTrack(AUTO_TRACK_EVENTS.ALL);
            //发送数据到服务器
            ThinkingAnalyticsAPI.CalibrateTimeWithNtp("time6.aliyun.com");
            //启用自动采集 结束 -----------
        }

        /// <summary>
        /// 数据统计
        /// </summary>
        /// <param name="type_name">事件类型</param>
        /// <param name="key">键值</param>
        /// <param name="value">值</param>
        public void Event(string type_name, string key, object value, params object[] args)
        {
            // Event("buy", null, null, "cost", 5) sends only cost=5, because a null key skips the
            // split value.
            Dictionary<string, object> paramater = getDictionary(key, value, args);

            ThinkingAnalyticsAPI.Track(type_name, paramater);
        }

        /// <summary>
        /// 开启计时事件
        /// </summary>
        public void TimeEvent(string type_name)
        {
            ThinkingAnalyticsAPI.TimeEvent(type_name);
        }


        /// <summary>
        /// 设置用户属性
        /// </summary>
        /// <param name="args"></param>
        public void UserSet(params object[] args)
        {
            // A null key leaves only the pairs: UserSet("level", 3) sets level=3.
            ThinkingAnalyticsAPI.UserSet(getDictionary(null,null,args));
        }

        /// <summary>
        /// 设置用户一次性属性
        /// </summary>
        /// <param name="args"></param>
        public void UserSetOnce(params object[] args)
        {
            ThinkingAnalyticsAPI.UserSetOnce(getDictionary(null, null, args));
        }
        /// <summary>
        /// 累加用户属性
        /// </summary>
        /// <param name="args"></param>
        public void UserAdd(params object[] args)
        {
            ThinkingAnalyticsAPI.UserAdd(getDictionary(null, null, args));
        }

        /// <summary>
        /// 清除用户属性
        /// </summary>
        /// <param name="type_name"></param>
        public void UserUnset(string type_name)
        {
            ThinkingAnalyticsAPI.UserUnset(type_name);
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public void UserDelete()
        {
            ThinkingAnalyticsAPI.UserDelete();
        }


        public void UserAppend(string type_name, params object[] args)
        {
            // Every argument is stored as its text in one list under type_name. For example,
            // UserAppend("tags", 1, "vip") appends ["1","vip"].
            List<string> list = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                list.Add(args[i].ToString());
            }
            Dictionary<string, object> paramater = new Dictionary<string, object>();
            paramater.Add(type_name, list);

            ThinkingAnalyticsAPI.UserAppend(paramater);
        }

        /// <summary>
        /// 设置动态属性
        /// </summary>
        /// <param name="args"></param>
        public void SetDynamicProps(params object[] args)
        {
            // After Init alone the properties are not registered yet; they are made here then.
            if (_dynamicProp == null)
            {
                _dynamicProp = new DynamicProp();
                ThinkingAnalyticsAPI.SetDynamicSuperProperties(_dynamicProp);
            }
            _dynamicProp.SetDynamicSuperProperties(args);
        }
    }
}
