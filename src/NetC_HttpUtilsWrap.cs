/*
 * Exposes HttpUtils to Lua through ToLua. Register declares the class with MonoBehaviour as its
 * base and binds each Lua name to a static stub. Each stub checks the exact argument count, reads
 * the instance at stack index 1 and the remaining arguments in order, calls the C# method and
 * returns how many values it pushed. The two delegate factories let Lua wrap a function,
 * optionally with a self table, as HttpTextCallback or HttpBufferCallback so it can be passed to
 * the request methods.
 */
using System;
using LuaInterface;

public class NetC_HttpUtilsWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NetC.HttpUtils), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Get", Get);
		L.RegFunction("Post", Post);
		L.RegFunction("PostJson", PostJson);
		L.RegFunction("PostHeader", PostHeader);
		L.RegFunction("PostBinary", PostBinary);
		// Equality goes through UnityEngine.Object's == operator, so a destroyed object compares
		// equal to null.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, set_Instance);
		L.RegFunction("HttpTextCallback", NetC_HttpUtils_HttpTextCallback);
		L.RegFunction("HttpBufferCallback", NetC_HttpUtils_HttpBufferCallback);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			// The four arguments include the instance at index 1, so Lua calls it with a colon, as
			// in utils:Get(url, 5, cb). Any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 4);
			NetC.HttpUtils obj = (NetC.HttpUtils)ToLua.CheckObject<NetC.HttpUtils>(L, 1);
			string url = ToLua.CheckString(L, 2);
			// Lua numbers are doubles, and the cast truncates toward zero, so 2.9 becomes a 2
			// second timeout.
			int timeout = (int)LuaDLL.luaL_checknumber(L, 3);
			// Argument 4 must convert to HttpTextCallback; the factory stubs near the end of this
			// class build such delegates from Lua functions.
			NetC.HttpUtils.HttpTextCallback callback = (NetC.HttpUtils.HttpTextCallback)ToLua.CheckDelegate<NetC.HttpUtils.HttpTextCallback>(L, 4);
			obj.Get(url, timeout, callback);
			return 0;
		}
		catch (Exception e)
		{
			// Exceptions, including failed argument checks, are turned into Lua errors instead of
			// crossing back into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Post(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			NetC.HttpUtils obj = (NetC.HttpUtils)ToLua.CheckObject<NetC.HttpUtils>(L, 1);
			string url = ToLua.CheckString(L, 2);
			int timeout = (int)LuaDLL.luaL_checknumber(L, 3);
			// Argument 4 is passed to Post as its array of alternating keys and values.
			string[] headerItems = ToLua.CheckStringArray(L, 4);
			NetC.HttpUtils.HttpTextCallback callback = (NetC.HttpUtils.HttpTextCallback)ToLua.CheckDelegate<NetC.HttpUtils.HttpTextCallback>(L, 5);
			obj.Post(url, timeout, headerItems, callback);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PostJson(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			NetC.HttpUtils obj = (NetC.HttpUtils)ToLua.CheckObject<NetC.HttpUtils>(L, 1);
			string url = ToLua.CheckString(L, 2);
			int timeout = (int)LuaDLL.luaL_checknumber(L, 3);
			string jsonString = ToLua.CheckString(L, 4);
			NetC.HttpUtils.HttpTextCallback callback = (NetC.HttpUtils.HttpTextCallback)ToLua.CheckDelegate<NetC.HttpUtils.HttpTextCallback>(L, 5);
			obj.PostJson(url, timeout, jsonString, callback);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PostHeader(IntPtr L)
	{
		try
		{
			// Takes six arguments: the instance, url, timeout, JSON text, header pair array and
			// callback.
			ToLua.CheckArgsCount(L, 6);
			NetC.HttpUtils obj = (NetC.HttpUtils)ToLua.CheckObject<NetC.HttpUtils>(L, 1);
			string url = ToLua.CheckString(L, 2);
			int timeout = (int)LuaDLL.luaL_checknumber(L, 3);
			string text = ToLua.CheckString(L, 4);
			string[] headerItems = ToLua.CheckStringArray(L, 5);
			NetC.HttpUtils.HttpTextCallback callback = (NetC.HttpUtils.HttpTextCallback)ToLua.CheckDelegate<NetC.HttpUtils.HttpTextCallback>(L, 6);
			obj.PostHeader(url, timeout, text, headerItems, callback);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PostBinary(IntPtr L)
	{
		try
		{
			// Takes seven arguments: the instance, url, timeout, body bytes, header pairs, content
			// type string and a byte callback.
			ToLua.CheckArgsCount(L, 7);
			NetC.HttpUtils obj = (NetC.HttpUtils)ToLua.CheckObject<NetC.HttpUtils>(L, 1);
			string url = ToLua.CheckString(L, 2);
			int timeout = (int)LuaDLL.luaL_checknumber(L, 3);
			byte[] buffer = ToLua.CheckByteBuffer(L, 4);
			string[] headerItems = ToLua.CheckStringArray(L, 5);
			string text = ToLua.CheckString(L, 6);
			NetC.HttpUtils.HttpBufferCallback callback = (NetC.HttpUtils.HttpBufferCallback)ToLua.CheckDelegate<NetC.HttpUtils.HttpBufferCallback>(L, 7);
			obj.PostBinary(url, timeout, buffer, headerItems, text, callback);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Uses ToObject rather than CheckObject, so nil on either side arrives as null instead
			// of failing a check. A value that is not a UnityEngine.Object fails the cast and
			// becomes a Lua error.
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool result = left == right;
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// Pushes nil to Lua while Instance is null.
			ToLua.Push(L, NetC.HttpUtils.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		try
		{
			// The value to assign is read from index 2; index 1 is not read.
			NetC.HttpUtils value = (NetC.HttpUtils)ToLua.CheckObject<NetC.HttpUtils>(L, 2);
			NetC.HttpUtils.Instance = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NetC_HttpUtils_HttpTextCallback(IntPtr L)
	{
		try
		{
			// The argument count picks the form. One argument wraps only the function, while more
			// arguments require a table at index 2 that is bound as self.
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate result = DelegateTraits<NetC.HttpUtils.HttpTextCallback>.Create(func);
				ToLua.Push(L, result);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				// In the bound form the function is later called with self as its first argument.
				Delegate result = DelegateTraits<NetC.HttpUtils.HttpTextCallback>.Create(func, self);
				ToLua.Push(L, result);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NetC_HttpUtils_HttpBufferCallback(IntPtr L)
	{
		try
		{
			// Same dispatch as the text factory, but it produces an HttpBufferCallback whose third
			// argument is the response bytes.
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate result = DelegateTraits<NetC.HttpUtils.HttpBufferCallback>.Create(func);
				ToLua.Push(L, result);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate result = DelegateTraits<NetC.HttpUtils.HttpBufferCallback>.Create(func, self);
				ToLua.Push(L, result);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
