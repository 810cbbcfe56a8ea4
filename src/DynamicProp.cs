/*
 * Holds player state that is attached to analytics events as dynamic super properties.
 * SetDynamicSuperProperties stores a positional argument list in private fields.
 * GetDynamicSuperProperties builds a new dictionary from those fields on each call, so each event
 * sees the latest values.
 */
using System;
using System.Collections.Generic;
using ThinkingAnalytics;

public class DynamicProp : IDynamicSuperProperties
{
    // 动态公共属性设置数量
    private const int PROPERTIES_COUNT = 8;
    // 动态公共属性
    private int _channel;
    private float _cost;
    private int _level;
    private int _power;
    private int _gold;
    private int _diamond;
    private int _explore;
    private int _online_time;
    /// <summary>
    /// Stays -1 until the first SetDynamicSuperProperties call that has enough arguments.
    /// </summary>
    private int _abtest = -1;

    public Dictionary<string, object> GetDynamicSuperProperties()
    {
        // 设置需要动态设置的属性
        Dictionary<string, object> dynamicSuperProperties = new Dictionary<string, object>();
        // Built anew on each call, so a caller that changes the dictionary leaves these fields
        // untouched.
        dynamicSuperProperties.Add("channel_", _channel);
        dynamicSuperProperties.Add("cost_", _cost);
        dynamicSuperProperties.Add("level_", _level);
        dynamicSuperProperties.Add("power_", _power);
        dynamicSuperProperties.Add("gold_", _gold);
        dynamicSuperProperties.Add("diamond_", _diamond);
        dynamicSuperProperties.Add("explore_", _explore);
        dynamicSuperProperties.Add("online_time_", _online_time);
        dynamicSuperProperties.Add("abtest_", _abtest);
        return dynamicSuperProperties;
    }

    public void SetDynamicSuperProperties(params object[] args)
    {
        // Fewer than eight arguments leave every field unchanged, and anything after index 7 is
        // ignored. Convert accepts values such as the string "12", but a value it cannot convert
        // throws.
        if (args.Length >= PROPERTIES_COUNT)
        {
            // 逐一设置数组中的元素
            this._channel = Convert.ToInt32(args[0]);
            this._cost = Convert.ToSingle(args[1]);
            this._level = Convert.ToInt32(args[2]);
            this._power = Convert.ToInt32(args[3]);
            this._gold = Convert.ToInt32(args[4]);
            this._diamond = Convert.ToInt32(args[5]);
            this._explore = Convert.ToInt32(args[6]);
            this._online_time = Convert.ToInt32(args[7]);
            // _abtest is not taken from args; each accepted call reads it again from GetInt32 with
            // the arguments lua_abtest_index and 0.
            _abtest = GI.util.GetInt32("lua_abtest_index", 0);
        }
    }
}
