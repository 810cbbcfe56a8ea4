/*
 * Publishes the DefaultFormat enum to Lua as read-only LDR and HDR fields plus an IntToEnum
 * converter. It also installs this file's Push and CheckType as the generic TypeTraits and
 * StackTraits hooks for the enum.
 */
using System;
using LuaInterface;

public class UnityEngine_Experimental_Rendering_DefaultFormatWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.Experimental.Rendering.DefaultFormat));
		L.RegVar("LDR", new LuaCSFunction(get_LDR), null);
		L.RegVar("HDR", new LuaCSFunction(get_HDR), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(IntToEnum));
		L.EndEnum();
		// Once Register has run, generic code that checks or pushes a DefaultFormat goes through
		// CheckType and Push below.
		TypeTraits<UnityEngine.Experimental.Rendering.DefaultFormat>.Check = CheckType;
		StackTraits<UnityEngine.Experimental.Rendering.DefaultFormat>.Push = Push;
	}

	static void Push(IntPtr L, UnityEngine.Experimental.Rendering.DefaultFormat arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(UnityEngine.Experimental.Rendering.DefaultFormat), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LDR(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.Experimental.Rendering.DefaultFormat.LDR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HDR(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.Experimental.Rendering.DefaultFormat.HDR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The int cast truncates toward zero and the enum cast does no range check. So 1.9 becomes
		// the value 1, and an undefined integer still yields a DefaultFormat.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.Experimental.Rendering.DefaultFormat o = (UnityEngine.Experimental.Rendering.DefaultFormat)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
