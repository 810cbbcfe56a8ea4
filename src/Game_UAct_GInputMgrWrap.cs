/*
 * Exposes Game.UAct.GInputMgr to Lua, registered with UnityBase.UAct.InputMgr as its base type.
 * Lua can create instances with New, call Init, raise a click through EventClick and read the
 * scene position as a Vector3. It can also read or write rayCastLayerMask through a property. The
 * method callbacks take the manager from stack slot 1, and every callback turns exceptions into
 * Lua errors.
 */
using System;
using LuaInterface;

public class Game_UAct_GInputMgrWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Game.UAct.GInputMgr), typeof(UnityBase.UAct.InputMgr), null);
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("EventClick", new LuaCSFunction(EventClick));
		L.RegFunction("GetScenePos", new LuaCSFunction(GetScenePos));
		L.RegFunction("New", new LuaCSFunction(_CreateGame_UAct_GInputMgr));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("rayCastLayerMask", new LuaCSFunction(get_rayCastLayerMask), new LuaCSFunction(set_rayCastLayerMask));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UAct_GInputMgr(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			if (count == 0) {
				Game.UAct.GInputMgr obj = new Game.UAct.GInputMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Game.UAct.GInputMgr.New");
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
			ToLua.CheckArgsCount(L, 1);
			Game.UAct.GInputMgr obj = (Game.UAct.GInputMgr)ToLua.CheckObject<Game.UAct.GInputMgr>(L, 1);
			obj.Init();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventClick(IntPtr L)
	{
		try {
			int count = LuaDLL.lua_gettop(L);

			// EventClick chooses its overload by stack size. Three values (manager, click source,
			// number) call it with null as the last argument, and four pass the fourth slot as any
			// value. Any other count raises a Lua error.
			if(count == 3)
			{
				Game.UAct.GInputMgr obj = (Game.UAct.GInputMgr)ToLua.CheckObject<Game.UAct.GInputMgr>(L, 1);
				UnityBase.UAct.IClickSource arg0 = (UnityBase.UAct.IClickSource)ToLua.CheckObject<UnityBase.UAct.IClickSource>(L, 2);
				// The click number must be numeric and is cast to int, dropping any fraction, so
				// 1.9 becomes 1.
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				obj.EventClick(arg0, arg1, null);
				return 0;
			}
			else if(count == 4)
			{
				Game.UAct.GInputMgr obj = (Game.UAct.GInputMgr)ToLua.CheckObject<Game.UAct.GInputMgr>(L, 1);
				UnityBase.UAct.IClickSource arg0 = (UnityBase.UAct.IClickSource)ToLua.CheckObject<UnityBase.UAct.IClickSource>(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				object arg2 = ToLua.ToVarObject(L, 4);
				obj.EventClick(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Game.UAct.GInputMgr.EventClick");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScenePos(IntPtr L)
	{
		try {
			ToLua.CheckArgsCount(L, 1);
			Game.UAct.GInputMgr obj = (Game.UAct.GInputMgr)ToLua.CheckObject<Game.UAct.GInputMgr>(L, 1);
			// The returned Vector3 is pushed as a single Lua value, hence the return of 1.
			UnityEngine.Vector3 o = obj.GetScenePos();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rayCastLayerMask(IntPtr L)
	{
		object o = null;

		try
		{
			// The object is fetched without a type check, so a nil or foreign value makes the cast
			// or the field read throw. The catch then reports the failure with that object and a
			// nil-index message.
			o = ToLua.ToObject(L, 1);
			Game.UAct.GInputMgr obj = (Game.UAct.GInputMgr)o;
			int ret = obj.rayCastLayerMask;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rayCastLayerMask on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rayCastLayerMask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Game.UAct.GInputMgr obj = (Game.UAct.GInputMgr)o;
			// The new mask must be a Lua number and is truncated to int before it is assigned.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.rayCastLayerMask = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rayCastLayerMask on a nil value");
		}
	}
}
