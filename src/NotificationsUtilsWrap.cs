/*
 * Exposes the static notification and battery-optimization helpers of NotificationsUtils to Lua
 * through ToLua. Register fills a Lua class table by binding each Lua name to one of the static
 * callbacks below. Each callback reads its arguments from the Lua stack and checks their count and
 * types. It then calls the matching NotificationsUtils method and returns how many values it
 * pushed back. Any C# exception is caught and turned into a Lua error, so it does not cross the
 * native boundary.
 */
using System;
using LuaInterface;

public class NotificationsUtilsWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction call must sit between BeginClass and EndClass, because each one adds
		// an entry to the class table opened here.
		L.BeginClass(typeof(NotificationsUtils), typeof(System.Object));
		L.RegFunction("SendNotification", new LuaCSFunction(NotificationsUtilsWrap.SendNotification));
		L.RegFunction("SendNotificationByMinutes", new LuaCSFunction(NotificationsUtilsWrap.SendNotificationByMinutes));
		L.RegFunction("SendNotificationBySeconds", new LuaCSFunction(NotificationsUtilsWrap.SendNotificationBySeconds));
		L.RegFunction("CancelNotification", new LuaCSFunction(NotificationsUtilsWrap.CancelNotification));
		L.RegFunction("CancelAllNotifications", new LuaCSFunction(NotificationsUtilsWrap.CancelAllNotifications));
		L.RegFunction("DismissNotification", new LuaCSFunction(NotificationsUtilsWrap.DismissNotification));
		L.RegFunction("DismissAllNotifications", new LuaCSFunction(NotificationsUtilsWrap.DismissAllNotifications));
		L.RegFunction("IgnoreBatteryOptimization", new LuaCSFunction(NotificationsUtilsWrap.IgnoreBatteryOptimization));
		L.RegFunction("GetHasIgnored", new LuaCSFunction(NotificationsUtilsWrap.GetHasIgnored));
		L.RegFunction("EnterBattery", new LuaCSFunction(NotificationsUtilsWrap.EnterBattery));
		// Lua scripts build an instance with NotificationsUtils.New(), and that name maps to the
		// constructor wrapper.
		L.RegFunction("New", new LuaCSFunction(NotificationsUtilsWrap._CreateNotificationsUtils));
		// Printing an instance from Lua goes through the shared ToLua helper, which gives its C#
		// string form.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback, so Lua can invoke it on ahead-of-time
	/// compiled platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateNotificationsUtils(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of arguments on the stack. Only the no-argument form is
			// accepted, so New(x) raises the ctor error.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				NotificationsUtils o = new NotificationsUtils();
				ToLua.PushObject(L, o);
				// Returning 1 tells Lua that one value, the new object, was pushed.
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: NotificationsUtils.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendNotification(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Accepts 4 to 10 arguments: four required ones plus up to six optional trailing ones.
			// They are read by position, so an optional argument can only be given if every one
			// before it is given too.
			if (count < 4 || count > 10)
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: NotificationsUtils.SendNotification");
			}
			else
			{
				string title = ToLua.CheckString(L, 1);
				string text = ToLua.CheckString(L, 2);
				// The third argument is read as a DateTime here, while the two delay-based
				// wrappers below take a plain number in this slot.
				DateTime fireTime = StackTraits<DateTime>.Check(L, 3);
				string channel = ToLua.CheckString(L, 4);
				int id;
				// With exactly four arguments the short overload is called. With five or more, the
				// long overload receives every parameter.
				if (count == 4)
				{
					id = NotificationsUtils.SendNotification(title, text, fireTime, channel);
				}
				else
				{
					// Argument 5 is required once the long form is chosen, and later slots fall
					// back to defaults from the count checks. For example, with 6 arguments
					// badgeNumber comes from slot 6, notificationId is null, reschedule is true
					// and both icons are null.
					bool shouldAutoCancel = LuaDLL.luaL_checkboolean(L, 5);
					int? badgeNumber = count >= 6 ? ToLua.CheckNullable<int>(L, 6) : null;
					int? notificationId = count >= 7 ? ToLua.CheckNullable<int>(L, 7) : null;
					bool reschedule = count >= 8 ? LuaDLL.luaL_checkboolean(L, 8) : true;
					string smallIcon = count >= 9 ? ToLua.CheckString(L, 9) : null;
					string largeIcon = count >= 10 ? ToLua.CheckString(L, 10) : null;
					id = NotificationsUtils.SendNotification(title, text, fireTime, channel, shouldAutoCancel, badgeNumber, notificationId, reschedule, smallIcon, largeIcon);
				}
				// The id returned by NotificationsUtils is pushed as the single Lua result.
				LuaDLL.lua_pushinteger(L, id);
				result = 1;
			}
		}
		catch (Exception e)
		{
			// Any exception, including one from the argument checks above, is handed to
			// toluaL_exception, which raises it as a Lua error. Its return value becomes the
			// callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendNotificationByMinutes(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Uses the same 4 to 10 argument layout as SendNotification, except that argument 3 is
			// a number rather than a DateTime.
			if (count < 4 || count > 10)
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: NotificationsUtils.SendNotificationByMinutes");
			}
			else
			{
				string title = ToLua.CheckString(L, 1);
				string text = ToLua.CheckString(L, 2);
				// luaL_checknumber returns a double, and the cast truncates toward zero, so 2.9
				// becomes 2 and -0.5 becomes 0.
				int minutes = (int)LuaDLL.luaL_checknumber(L, 3);
				string channel = ToLua.CheckString(L, 4);
				int id;
				if (count == 4)
				{
					id = NotificationsUtils.SendNotificationByMinutes(title, text, minutes, channel);
				}
				else
				{
					bool shouldAutoCancel = LuaDLL.luaL_checkboolean(L, 5);
					int? badgeNumber = count >= 6 ? ToLua.CheckNullable<int>(L, 6) : null;
					int? notificationId = count >= 7 ? ToLua.CheckNullable<int>(L, 7) : null;
					bool reschedule = count >= 8 ? LuaDLL.luaL_checkboolean(L, 8) : true;
					string smallIcon = count >= 9 ? ToLua.CheckString(L, 9) : null;
					string largeIcon = count >= 10 ? ToLua.CheckString(L, 10) : null;
					id = NotificationsUtils.SendNotificationByMinutes(title, text, minutes, channel, shouldAutoCancel, badgeNumber, notificationId, reschedule, smallIcon, largeIcon);
				}
				LuaDLL.lua_pushinteger(L, id);
				result = 1;
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendNotificationBySeconds(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			if (count < 4 || count > 10)
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: NotificationsUtils.SendNotificationBySeconds");
			}
			else
			{
				string title = ToLua.CheckString(L, 1);
				string text = ToLua.CheckString(L, 2);
				// As in the minutes variant, a fractional value is truncated, so 90.7 becomes 90.
				int seconds = (int)LuaDLL.luaL_checknumber(L, 3);
				string channel = ToLua.CheckString(L, 4);
				int id;
				if (count == 4)
				{
					id = NotificationsUtils.SendNotificationBySeconds(title, text, seconds, channel);
				}
				else
				{
					bool shouldAutoCancel = LuaDLL.luaL_checkboolean(L, 5);
					int? badgeNumber = count >= 6 ? ToLua.CheckNullable<int>(L, 6) : null;
					int? notificationId = count >= 7 ? ToLua.CheckNullable<int>(L, 7) : null;
					bool reschedule = count >= 8 ? LuaDLL.luaL_checkboolean(L, 8) : true;
					string smallIcon = count >= 9 ? ToLua.CheckString(L, 9) : null;
					string largeIcon = count >= 10 ? ToLua.CheckString(L, 10) : null;
					id = NotificationsUtils.SendNotificationBySeconds(title, text, seconds, channel, shouldAutoCancel, badgeNumber, notificationId, reschedule, smallIcon, largeIcon);
				}
				LuaDLL.lua_pushinteger(L, id);
				result = 1;
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CancelNotification(IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount rejects any call that does not pass exactly one argument.
			ToLua.CheckArgsCount(L, 1);
			// The id is truncated to an int in the same way as the delays above.
			int notificationId = (int)LuaDLL.luaL_checknumber(L, 1);
			NotificationsUtils.CancelNotification(notificationId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CancelAllNotifications(IntPtr L)
	{
		int result;
		try
		{
			// Takes no arguments and pushes nothing, so the callback returns 0.
			ToLua.CheckArgsCount(L, 0);
			NotificationsUtils.CancelAllNotifications();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DismissNotification(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int notificationId = (int)LuaDLL.luaL_checknumber(L, 1);
			NotificationsUtils.DismissNotification(notificationId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DismissAllNotifications(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			NotificationsUtils.DismissAllNotifications();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IgnoreBatteryOptimization(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			NotificationsUtils.IgnoreBatteryOptimization();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHasIgnored(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// The boolean from NotificationsUtils is the only value returned to Lua.
			bool b = NotificationsUtils.GetHasIgnored();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnterBattery(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			NotificationsUtils.EnterBattery();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
