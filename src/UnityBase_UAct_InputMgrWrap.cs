/*
 * Exposes InputMgr's On and Off to Lua through ToLua: Register declares the class with
 * System.Object as its base and binds each Lua name to a static C# function. Each function reads
 * its arguments off the Lua stack, with index 1 the InputMgr itself, converts them, calls the C#
 * method and returns 0 values to Lua. Any exception from the checks or the call is turned into a
 * Lua error by toluaL_exception.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for InputMgr, the base of GInputMgr: On and Off add and remove listeners of the
/// click events.
/// </summary>
public class UnityBase_UAct_InputMgrWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(UnityBase.UAct.InputMgr), typeof(System.Object), null);
		L.RegFunction("On", new LuaCSFunction(On));
		L.RegFunction("Off", new LuaCSFunction(Off));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int On(IntPtr L)
	{
		try {
			// The overload is chosen by argument count, receiver included; the fourth argument is
			// any Lua value.
			int count = LuaDLL.lua_gettop(L);

			if(count == 3)
			{
				UnityBase.UAct.InputMgr obj = (UnityBase.UAct.InputMgr)ToLua.CheckObject<UnityBase.UAct.InputMgr>(L, 1);
				// luaL_checknumber yields a double and the cast truncates, so an event id of 3.7
				// becomes 3.
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				UnityBase.Event.EvtCallback arg1 = (UnityBase.Event.EvtCallback)ToLua.CheckDelegate<UnityBase.Event.EvtCallback>(L, 3);
				obj.On(arg0, arg1);
				return 0;
			}
			else if(count == 4)
			{
				UnityBase.UAct.InputMgr obj = (UnityBase.UAct.InputMgr)ToLua.CheckObject<UnityBase.UAct.InputMgr>(L, 1);
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				UnityBase.Event.EvtCallback arg1 = (UnityBase.Event.EvtCallback)ToLua.CheckDelegate<UnityBase.Event.EvtCallback>(L, 3);
				object arg2 = ToLua.ToVarObject(L, 4);
				obj.On(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityBase.UAct.InputMgr.On");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Off(IntPtr L)
	{
		try {
			// Off accepts exactly three arguments; any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 3);
			UnityBase.UAct.InputMgr obj = (UnityBase.UAct.InputMgr)ToLua.CheckObject<UnityBase.UAct.InputMgr>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityBase.Event.EvtCallback arg1 = (UnityBase.Event.EvtCallback)ToLua.CheckDelegate<UnityBase.Event.EvtCallback>(L, 3);
			obj.Off(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
