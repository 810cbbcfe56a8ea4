/*
 * Makes UnityEngine.FontStyle visible to Lua. Each of the four members is registered as a field
 * whose getter pushes that value, and IntToEnum converts numbers. The Push and CheckType pair is
 * installed so generic ToLua marshalling handles FontStyle.
 */
using System;
using LuaInterface;

public class UnityEngine_FontStyleWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.FontStyle));
		// No setter is registered, so Lua can only read these values.
		L.RegVar("Normal", new LuaCSFunction(get_Normal), null);
		L.RegVar("Bold", new LuaCSFunction(get_Bold), null);
		L.RegVar("Italic", new LuaCSFunction(get_Italic), null);
		L.RegVar("BoldAndItalic", new LuaCSFunction(get_BoldAndItalic), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(IntToEnum));
		L.EndEnum();
		TypeTraits<UnityEngine.FontStyle>.Check = CheckType;
		StackTraits<UnityEngine.FontStyle>.Push = Push;
	}

	static void Push(IntPtr L, UnityEngine.FontStyle arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(UnityEngine.FontStyle), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Normal(IntPtr L)
	{
		// Each getter returns 1 because it pushes exactly one value onto the Lua stack.
		ToLua.Push(L, UnityEngine.FontStyle.Normal);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Bold(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.FontStyle.Bold);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Italic(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.FontStyle.Italic);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BoldAndItalic(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.FontStyle.BoldAndItalic);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The number at position 1 is truncated toward zero, so 3.7 becomes 3. Any int is
		// accepted, including ones that no FontStyle member defines.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.FontStyle o = (UnityEngine.FontStyle)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
