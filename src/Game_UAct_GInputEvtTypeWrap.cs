/*
 * Exposes the Game.UAct.GInputEvtType enum to Lua. Each member becomes a getter-only field on the
 * Lua enum table, and IntToEnum converts a number back into the enum. The two trait hooks let
 * tolua's generic stack code check and push this type.
 */
using System;
using LuaInterface;

public class Game_UAct_GInputEvtTypeWrap {
	public static void Register(LuaState L) {
		L.BeginEnum(typeof(Game.UAct.GInputEvtType));
		L.RegVar("none", new LuaCSFunction(get_none), null);
		L.RegVar("SceneClickDown", new LuaCSFunction(get_SceneClickDown), null);
		L.RegVar("SceneClickUp", new LuaCSFunction(get_SceneClickUp), null);
		L.RegVar("MapClick", new LuaCSFunction(get_MapClick), null);
		L.RegVar("SceneObjClick", new LuaCSFunction(get_SceneObjClick), null);
		L.RegVar("SceneOtherClick", new LuaCSFunction(get_SceneOtherClick), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(IntToEnum));
		L.EndEnum();
		// These hooks are set after EndEnum, so other binding methods that take or return
		// GInputEvtType use this enum check and ToLua.Push.
		TypeTraits<Game.UAct.GInputEvtType>.Check = CheckType;
		StackTraits<Game.UAct.GInputEvtType>.Push = Push;
	}

	static void Push(IntPtr L, Game.UAct.GInputEvtType arg) {
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos) {
		return TypeChecker.CheckEnumType(typeof(Game.UAct.GInputEvtType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_none(IntPtr L) {
		ToLua.Push(L, Game.UAct.GInputEvtType.none);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneClickDown(IntPtr L) {
		ToLua.Push(L, Game.UAct.GInputEvtType.SceneClickDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneClickUp(IntPtr L) {
		ToLua.Push(L, Game.UAct.GInputEvtType.SceneClickUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapClick(IntPtr L) {
		ToLua.Push(L, Game.UAct.GInputEvtType.MapClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneObjClick(IntPtr L) {
		ToLua.Push(L, Game.UAct.GInputEvtType.SceneObjClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneOtherClick(IntPtr L) {
		ToLua.Push(L, Game.UAct.GInputEvtType.SceneOtherClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L) {
		// The Lua number is truncated to int, so 2.7 becomes 2. The cast accepts any integer, so a
		// value matching no named member still comes back as an enum value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		Game.UAct.GInputEvtType o = (Game.UAct.GInputEvtType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
