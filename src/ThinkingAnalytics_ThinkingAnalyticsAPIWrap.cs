/*
 * Exposes the ThinkingAnalyticsAPI class to Lua scripts through the ToLua binding layer. Register
 * builds the Lua class table, binding each API name to a static callback here and three instance
 * fields to getter/setter pairs. Every callback follows the same path: count the arguments on the
 * Lua stack, pick a C# overload by that count and, where counts collide, by the Lua types at given
 * positions, convert the arguments, call the API, push any result, and return how many values were
 * pushed. Calls that match no overload raise a Lua error naming the method, and managed exceptions
 * are converted into Lua errors.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class ThinkingAnalytics_ThinkingAnalyticsAPIWrap
{
	/// <summary>
	/// Must run while the binder is building the Lua module, because BeginClass and EndClass
	/// bracket every RegFunction and RegVar call; a registration placed after EndClass would not
	/// land in this class's table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// MonoBehaviour is given as the base type, so Lua lookups that miss here fall through to
		// the base class binding; the null third argument leaves the Lua-visible name to the
		// binder's default.
		L.BeginClass(typeof(ThinkingAnalytics.ThinkingAnalyticsAPI), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Identify", Identify);
		L.RegFunction("GetDistinctId", GetDistinctId);
		L.RegFunction("Login", Login);
		L.RegFunction("Logout", Logout);
		L.RegFunction("Flush", Flush);
		L.RegFunction("EnableAutoTrack", EnableAutoTrack);
		L.RegFunction("Track", Track);
		L.RegFunction("SetSuperProperties", SetSuperProperties);
		L.RegFunction("UnsetSuperProperty", UnsetSuperProperty);
		L.RegFunction("GetSuperProperties", GetSuperProperties);
		L.RegFunction("ClearSuperProperties", ClearSuperProperties);
		L.RegFunction("TimeEvent", TimeEvent);
		L.RegFunction("UserSet", UserSet);
		L.RegFunction("UserUnset", UserUnset);
		L.RegFunction("UserSetOnce", UserSetOnce);
		L.RegFunction("UserAdd", UserAdd);
		L.RegFunction("UserAppend", UserAppend);
		L.RegFunction("UserDelete", UserDelete);
		L.RegFunction("SetNetworkType", SetNetworkType);
		L.RegFunction("GetDeviceId", GetDeviceId);
		L.RegFunction("SetDynamicSuperProperties", SetDynamicSuperProperties);
		L.RegFunction("OptOutTracking", OptOutTracking);
		L.RegFunction("OptOutTrackingAndDeleteUser", OptOutTrackingAndDeleteUser);
		L.RegFunction("OptInTracking", OptInTracking);
		L.RegFunction("EnableTracking", EnableTracking);
		L.RegFunction("CreateLightInstance", CreateLightInstance);
		L.RegFunction("CalibrateTime", CalibrateTime);
		L.RegFunction("CalibrateTimeWithNtp", CalibrateTimeWithNtp);
		// Lua consults __eq only when both operands are userdata, so this decides equality between
		// two wrapped instances rather than between arbitrary Lua values.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// These three are instance fields, unlike the static functions above, so Lua reaches them
		// through an instance, and each read or write is routed to the paired get_ or set_
		// callback.
		L.RegVar("enableLog", get_enableLog, set_enableLog);
		L.RegVar("networkType", get_networkType, set_networkType);
		L.RegVar("tokens", get_tokens, set_tokens);
		L.EndClass();
	}
	/// <summary>
	/// The attribute lets native Lua code call this static method through a delegate on
	/// ahead-of-time compiled platforms; every callback in the class carries it for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Identify(IntPtr L)
	{
		try
		{
			// The functions are static, so Lua must call them with a dot; a colon call adds the
			// class table as argument 1 and shifts every count and position checked below.
			int count = LuaDLL.lua_gettop(L);

			// Arity alone picks the overload: one string calls Identify(id), two strings call
			// Identify(id, second string), which forwards the extra string to the API unchanged.
			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Identify(arg0);
				// The return value is the number of results left on the Lua stack; 0 means the
				// call yields nothing in Lua.
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Identify(arg0, arg1);
				return 0;
			}
			// Reached for zero or three-plus arguments; the Lua caller sees an error carrying this
			// message.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.Identify");
		}
		catch(Exception e)
		{
			// Converts a managed exception, including a failed CheckString, into a Lua error so it
			// does not escape the callback into native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDistinctId(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// With no arguments the plain overload is used; one string selects the overload that
			// takes it. The returned string is pushed as the single result.
			if (count == 0)
			{
				string o = ThinkingAnalytics.ThinkingAnalyticsAPI.GetDistinctId();
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				string o = ThinkingAnalytics.ThinkingAnalyticsAPI.GetDistinctId(arg0);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.GetDistinctId");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Login(arg0);
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Login(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.Login");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Logout, Flush and the clear and opt-in/out calls below share this shape: zero
			// arguments for the plain call, one string to pass on, anything else raises.
			if (count == 0)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.Logout();
				return 0;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Logout(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.Logout");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Flush(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.Flush();
				return 0;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Flush(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.Flush");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableAutoTrack(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// The first argument must already be an AUTO_TRACK_EVENTS value on the Lua side;
				// CheckObject raises a Lua error for any other type instead of returning null.
				ThinkingAnalytics.AUTO_TRACK_EVENTS arg0 = (ThinkingAnalytics.AUTO_TRACK_EVENTS)ToLua.CheckObject(L, 1, typeof(ThinkingAnalytics.AUTO_TRACK_EVENTS));
				ThinkingAnalytics.ThinkingAnalyticsAPI.EnableAutoTrack(arg0);
				return 0;
			}
			else if (count == 2)
			{
				ThinkingAnalytics.AUTO_TRACK_EVENTS arg0 = (ThinkingAnalytics.AUTO_TRACK_EVENTS)ToLua.CheckObject(L, 1, typeof(ThinkingAnalytics.AUTO_TRACK_EVENTS));
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.EnableAutoTrack(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.EnableAutoTrack");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Track(IntPtr L)
	{
		try
		{
			// Track has six overloads, so arity is not enough: for counts 2 and 3 the type at the
			// last position decides, and branches are tried in order, so the first match wins.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Track(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				string arg0 = ToLua.CheckString(L, 1);
				// ToString is used instead of CheckString because the type test in the condition
				// has already confirmed position 2 is a string.
				System.String arg1 = ToLua.ToString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Track(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<Dictionary<string, object>>(L, 2))
			{
				string arg0 = ToLua.CheckString(L, 1);
				Dictionary<string, object> arg1 = (Dictionary<string, object>)ToLua.ToObject(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Track(arg0, arg1);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<string>(L, 3))
			{
				string arg0 = ToLua.CheckString(L, 1);
				Dictionary<string, object> arg1 = (Dictionary<string, object>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, object>));
				System.String arg2 = ToLua.ToString(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Track(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<DateTime>(L, 3))
			{
				string arg0 = ToLua.CheckString(L, 1);
				Dictionary<string, object> arg1 = (Dictionary<string, object>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, object>));
				// To rather than Check is enough here because CheckTypes has already verified
				// position 3 holds a DateTime.
				System.DateTime arg2 = StackTraits<System.DateTime>.To(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Track(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4)
			{
				string arg0 = ToLua.CheckString(L, 1);
				Dictionary<string, object> arg1 = (Dictionary<string, object>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, object>));
				System.DateTime arg2 = StackTraits<System.DateTime>.Check(L, 3);
				string arg3 = ToLua.CheckString(L, 4);
				ThinkingAnalytics.ThinkingAnalyticsAPI.Track(arg0, arg1, arg2, arg3);
				return 0;
			}
			// Reached for zero arguments, more than four, or counts 2 and 3 whose deciding
			// position has none of the tested types.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.Track");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSuperProperties(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// A value that is not a Dictionary<string, object> makes CheckObject raise, so the
				// API never receives a wrongly typed map from this path.
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				ThinkingAnalytics.ThinkingAnalyticsAPI.SetSuperProperties(arg0);
				return 0;
			}
			else if (count == 2)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.SetSuperProperties(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.SetSuperProperties");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnsetSuperProperty(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UnsetSuperProperty(arg0);
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UnsetSuperProperty(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.UnsetSuperProperty");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSuperProperties(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Dictionary<string, object> o = ThinkingAnalytics.ThinkingAnalyticsAPI.GetSuperProperties();
				// The dictionary goes back to Lua as a wrapped C# object under its exact type, not
				// as a Lua table, so Lua code reads it through the Dictionary binding.
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				Dictionary<string, object> o = ThinkingAnalytics.ThinkingAnalyticsAPI.GetSuperProperties(arg0);
				ToLua.PushSealed(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.GetSuperProperties");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearSuperProperties(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.ClearSuperProperties();
				return 0;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.ClearSuperProperties(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.ClearSuperProperties");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimeEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.TimeEvent(arg0);
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.TimeEvent(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.TimeEvent");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserSet(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// UserSet, UserSetOnce and UserAppend share this dispatch: a dictionary alone, a
			// dictionary plus a string or a DateTime told apart by the type at position 2, or
			// dictionary, DateTime and string together.
			if (count == 1)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSet(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.String arg1 = ToLua.ToString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSet(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<DateTime>(L, 2))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.DateTime arg1 = StackTraits<System.DateTime>.To(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSet(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.DateTime arg1 = StackTraits<System.DateTime>.Check(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSet(arg0, arg1, arg2);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.UserSet");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserUnset(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// One argument can be a single property name or a List<string> of names; the string
			// test comes first, and anything else falls to the error at the end.
			if (count == 1 && TypeChecker.CheckTypes<string>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserUnset(arg0);
				return 0;
			}
			else if (count == 1 && TypeChecker.CheckTypes<List<string>>(L, 1))
			{
				List<string> arg0 = (List<string>)ToLua.ToObject(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserUnset(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string, string>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				System.String arg1 = ToLua.ToString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserUnset(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<List<string>, string>(L, 1))
			{
				List<string> arg0 = (List<string>)ToLua.ToObject(L, 1);
				System.String arg1 = ToLua.ToString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserUnset(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<List<string>, DateTime>(L, 1))
			{
				List<string> arg0 = (List<string>)ToLua.ToObject(L, 1);
				System.DateTime arg1 = StackTraits<System.DateTime>.To(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserUnset(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				List<string> arg0 = (List<string>)ToLua.CheckObject(L, 1, typeof(List<string>));
				System.DateTime arg1 = StackTraits<System.DateTime>.Check(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserUnset(arg0, arg1, arg2);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.UserUnset");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserSetOnce(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSetOnce(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.String arg1 = ToLua.ToString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSetOnce(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<DateTime>(L, 2))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.DateTime arg1 = StackTraits<System.DateTime>.To(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSetOnce(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.DateTime arg1 = StackTraits<System.DateTime>.Check(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserSetOnce(arg0, arg1, arg2);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.UserSetOnce");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserAdd(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// One argument must be a dictionary; unlike the two- and three-argument cases there is
			// no single property-and-value form of this arity.
			if (count == 1)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<Dictionary<string, object>, string>(L, 1))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.ToObject(L, 1);
				System.String arg1 = ToLua.ToString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<Dictionary<string, object>, DateTime>(L, 1))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.ToObject(L, 1);
				System.DateTime arg1 = StackTraits<System.DateTime>.To(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string, object>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				object arg1 = ToLua.ToVarObject(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd(arg0, arg1);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<Dictionary<string, object>, DateTime, string>(L, 1))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.ToObject(L, 1);
				System.DateTime arg1 = StackTraits<System.DateTime>.To(L, 2);
				System.String arg2 = ToLua.ToString(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<string, object, string>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				object arg1 = ToLua.ToVarObject(L, 2);
				System.String arg2 = ToLua.ToString(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd(arg0, arg1, arg2);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserAppend(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAppend(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.String arg1 = ToLua.ToString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAppend(arg0, arg1);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<DateTime>(L, 2))
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.DateTime arg1 = StackTraits<System.DateTime>.To(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAppend(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
				System.DateTime arg1 = StackTraits<System.DateTime>.Check(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserAppend(arg0, arg1, arg2);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.UserAppend");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserDelete(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Unlike the other user calls, UserDelete has a no-argument form, so zero arguments is
			// valid here.
			if (count == 0)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserDelete();
				return 0;
			}
			else if (count == 1 && TypeChecker.CheckTypes<string>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserDelete(arg0);
				return 0;
			}
			else if (count == 1 && TypeChecker.CheckTypes<System.DateTime>(L, 1))
			{
				System.DateTime arg0 = StackTraits<System.DateTime>.To(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserDelete(arg0);
				return 0;
			}
			else if (count == 2)
			{
				System.DateTime arg0 = StackTraits<System.DateTime>.Check(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.UserDelete(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.UserDelete");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNetworkType(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// The NetworkType enum value is checked strictly; one argument sets it, a second
				// string is forwarded to the two-argument overload.
				ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType arg0 = (ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType)ToLua.CheckObject(L, 1, typeof(ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType));
				ThinkingAnalytics.ThinkingAnalyticsAPI.SetNetworkType(arg0);
				return 0;
			}
			else if (count == 2)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType arg0 = (ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType)ToLua.CheckObject(L, 1, typeof(ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType));
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.SetNetworkType(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.SetNetworkType");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeviceId(IntPtr L)
	{
		try
		{
			// Any argument at all makes CheckArgsCount raise, as this method has no overload
			// taking one.
			ToLua.CheckArgsCount(L, 0);
			string o = ThinkingAnalytics.ThinkingAnalyticsAPI.GetDeviceId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDynamicSuperProperties(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// The generic CheckObject accepts any wrapped object implementing
				// IDynamicSuperProperties and raises for other values, including nil.
				ThinkingAnalytics.IDynamicSuperProperties arg0 = (ThinkingAnalytics.IDynamicSuperProperties)ToLua.CheckObject<ThinkingAnalytics.IDynamicSuperProperties>(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.SetDynamicSuperProperties(arg0);
				return 0;
			}
			else if (count == 2)
			{
				ThinkingAnalytics.IDynamicSuperProperties arg0 = (ThinkingAnalytics.IDynamicSuperProperties)ToLua.CheckObject<ThinkingAnalytics.IDynamicSuperProperties>(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.SetDynamicSuperProperties(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.SetDynamicSuperProperties");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OptOutTracking(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.OptOutTracking();
				return 0;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.OptOutTracking(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.OptOutTracking");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OptOutTrackingAndDeleteUser(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.OptOutTrackingAndDeleteUser();
				return 0;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.OptOutTrackingAndDeleteUser(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.OptOutTrackingAndDeleteUser");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OptInTracking(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ThinkingAnalytics.ThinkingAnalyticsAPI.OptInTracking();
				return 0;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.OptInTracking(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.OptInTracking");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableTracking(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// Requires a Lua boolean at position 1; luaL_checkboolean raises for other types
				// rather than applying Lua truthiness.
				bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
				ThinkingAnalytics.ThinkingAnalyticsAPI.EnableTracking(arg0);
				return 0;
			}
			else if (count == 2)
			{
				bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				ThinkingAnalytics.ThinkingAnalyticsAPI.EnableTracking(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.EnableTracking");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateLightInstance(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// Returns the string from CreateLightInstance to Lua as a single result; with one
				// argument that string is passed to the overload.
				string o = ThinkingAnalytics.ThinkingAnalyticsAPI.CreateLightInstance();
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				string o = ThinkingAnalytics.ThinkingAnalyticsAPI.CreateLightInstance(arg0);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ThinkingAnalytics.ThinkingAnalyticsAPI.CreateLightInstance");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalibrateTime(IntPtr L)
	{
		try
		{
			// Exactly one argument, read as a 64-bit integer so large values are not squeezed into
			// 32 bits.
			ToLua.CheckArgsCount(L, 1);
			long arg0 = LuaDLL.tolua_checkint64(L, 1);
			ThinkingAnalytics.ThinkingAnalyticsAPI.CalibrateTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalibrateTimeWithNtp(IntPtr L)
	{
		try
		{
			// Exactly one string, handed to CalibrateTimeWithNtp; no overload exists for other
			// counts.
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			ThinkingAnalytics.ThinkingAnalyticsAPI.CalibrateTimeWithNtp(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			// Both operands are read with ToObject and cast to UnityEngine.Object, so a wrapped
			// value of an unrelated C# type makes the cast throw and becomes a Lua error.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, not reference equality, so a destroyed component
			// compares equal to null and two references to one instance compare equal.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getters and setters receive the instance at position 1; setters also receive the new value
	/// at position 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enableLog(IntPtr L)
	{
		// Declared outside the try so the catch block can see whether the instance was fetched,
		// letting it report the nil-index message when the receiver was missing.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// The cast throws when position 1 is not a ThinkingAnalyticsAPI instance, and the
			// catch turns that into a Lua error.
			bool ret = ((ThinkingAnalytics.ThinkingAnalyticsAPI)o).enableLog;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enableLog on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_networkType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType ret = ((ThinkingAnalytics.ThinkingAnalyticsAPI)o).networkType;
			// The enum value is pushed through ToLua.Push so Lua receives it as the bound
			// NetworkType type.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index networkType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tokens(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ThinkingAnalytics.ThinkingAnalyticsAPI.Token[] ret = ((ThinkingAnalytics.ThinkingAnalyticsAPI)o).tokens;
			// The Token array is pushed as one wrapped array value rather than being expanded into
			// a Lua table.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tokens on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enableLog(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ThinkingAnalytics.ThinkingAnalyticsAPI obj = (ThinkingAnalytics.ThinkingAnalyticsAPI)o;
			// The new value must be a Lua boolean; other types raise before the field is written,
			// so a failed set leaves enableLog unchanged.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.enableLog = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enableLog on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_networkType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ThinkingAnalytics.ThinkingAnalyticsAPI obj = (ThinkingAnalytics.ThinkingAnalyticsAPI)o;
			// The value is checked against NetworkType before assignment, so a wrong type raises
			// and the field keeps its previous value.
			ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType arg0 = (ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType)ToLua.CheckObject(L, 2, typeof(ThinkingAnalytics.ThinkingAnalyticsAPI.NetworkType));
			obj.networkType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index networkType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tokens(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ThinkingAnalytics.ThinkingAnalyticsAPI obj = (ThinkingAnalytics.ThinkingAnalyticsAPI)o;
			// Reads position 2 as an array of Token values; a mismatch raises before the field is
			// touched, and on success the whole array is replaced.
			ThinkingAnalytics.ThinkingAnalyticsAPI.Token[] arg0 = ToLua.CheckStructArray<ThinkingAnalytics.ThinkingAnalyticsAPI.Token>(L, 2);
			obj.tokens = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tokens on a nil value");
		}
	}
}
