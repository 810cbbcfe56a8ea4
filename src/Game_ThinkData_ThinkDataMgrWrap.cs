/*
 * Exposes Game.ThinkData.ThinkDataMgr to Lua scripts through tolua. Register declares the class
 * with System.Object as its base, binds each static callback under a Lua name and adds a read-only
 * Instance property. Every method callback receives the raw Lua state and reads the target manager
 * from stack slot 1, so Lua calls use the colon form; the arguments come from the slots after it.
 * Each callback forwards its values to the matching manager method and returns the number of
 * values it pushed back. An exception thrown while checking arguments or inside the manager is
 * turned into a Lua error instead of escaping into native code.
 */
using System;
using LuaInterface;

public class Game_ThinkData_ThinkDataMgrWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Game.ThinkData.ThinkDataMgr), typeof(System.Object), null);
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("Start", new LuaCSFunction(Start));
		L.RegFunction("Event", new LuaCSFunction(Event));
		L.RegFunction("TimeEvent", new LuaCSFunction(TimeEvent));
		L.RegFunction("UserSet", new LuaCSFunction(UserSet));
		L.RegFunction("UserSetOnce", new LuaCSFunction(UserSetOnce));
		L.RegFunction("UserAdd", new LuaCSFunction(UserAdd));
		L.RegFunction("UserUnset", new LuaCSFunction(UserUnset));
		L.RegFunction("UserDelete", new LuaCSFunction(UserDelete));
		L.RegFunction("UserAppend", new LuaCSFunction(UserAppend));
		L.RegFunction("SetDynamicProps", new LuaCSFunction(SetDynamicProps));
		// New is registered like a method, so Lua builds a fresh manager with ThinkDataMgr.New(),
		// while the Instance property below hands out the shared static one.
		L.RegFunction("New", new LuaCSFunction(_CreateGame_ThinkData_ThinkDataMgr));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Passing null as the setter leaves Instance with a getter only, so Lua can read it but
		// not assign it.
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code can invoke under
	/// ahead-of-time compilation; every callback here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_ThinkData_ThinkDataMgr(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			// Only the argument-free form exists, and a call with any argument is rejected with a
			// Lua error naming the constructor.
			if (count == 0) {
				Game.ThinkData.ThinkDataMgr obj = new Game.ThinkData.ThinkDataMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Game.ThinkData.ThinkDataMgr.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try {
			// Exactly two stack values are required, the manager and one string. A wrong count or
			// a non-string throws, and the catch converts that into a Lua error.
			ToLua.CheckArgsCount(L, 2);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.Init(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		try {
			ToLua.CheckArgsCount(L, 2);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.Start(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Event(IntPtr L)
	{
		try {
			// Event takes a variable number of arguments, so the stack top is read instead of
			// checking a fixed count. Slots 2 and 3 must be strings, slot 4 is taken as any value,
			// and slot 5 onward fills the trailing array. For mgr:Event("a", "b", x, 1, 2) the top
			// is 6, so 6 - 4 = 2 values fill arg3.
			int count = LuaDLL.lua_gettop(L);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			object arg2 = ToLua.ToVarObject(L, 4);
			object[] arg3 = ToLua.ToParamsObject(L, 5, count - 4);
			obj.Event(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimeEvent(IntPtr L)
	{
		try {
			ToLua.CheckArgsCount(L, 2);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.TimeEvent(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserSet(IntPtr L)
	{
		try {
			// UserSet, UserSetOnce, UserAdd and SetDynamicProps each pass every value after the
			// manager as one array of count - 1 items. For example, mgr:UserSet("k", 5) has a top
			// of 3 and yields a two-item array.
			int count = LuaDLL.lua_gettop(L);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			object[] arg0 = ToLua.ToParamsObject(L, 2, count - 1);
			obj.UserSet(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserSetOnce(IntPtr L)
	{
		try {
			int count = LuaDLL.lua_gettop(L);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			object[] arg0 = ToLua.ToParamsObject(L, 2, count - 1);
			obj.UserSetOnce(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserAdd(IntPtr L)
	{
		try {
			int count = LuaDLL.lua_gettop(L);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			object[] arg0 = ToLua.ToParamsObject(L, 2, count - 1);
			obj.UserAdd(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserUnset(IntPtr L)
	{
		try {
			ToLua.CheckArgsCount(L, 2);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.UserUnset(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserDelete(IntPtr L)
	{
		try {
			// UserDelete takes nothing beyond the manager itself, so the count must be exactly
			// one.
			ToLua.CheckArgsCount(L, 1);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			obj.UserDelete();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserAppend(IntPtr L)
	{
		try {
			// The string in slot 2 is taken out first, so only count - 2 values from slot 3 onward
			// form the array; mgr:UserAppend("k", 1, 2) has a top of 4 and yields two items.
			int count = LuaDLL.lua_gettop(L);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			object[] arg1 = ToLua.ToParamsObject(L, 3, count - 2);
			obj.UserAppend(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDynamicProps(IntPtr L)
	{
		try {
			int count = LuaDLL.lua_gettop(L);
			Game.ThinkData.ThinkDataMgr obj = (Game.ThinkData.ThinkDataMgr)ToLua.CheckObject<Game.ThinkData.ThinkDataMgr>(L, 1);
			object[] arg0 = ToLua.ToParamsObject(L, 2, count - 1);
			obj.SetDynamicProps(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try {
			// No argument is read here: the static Instance is pushed whatever the stack holds, as
			// the single return value.
			ToLua.PushObject(L, Game.ThinkData.ThinkDataMgr.Instance);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
