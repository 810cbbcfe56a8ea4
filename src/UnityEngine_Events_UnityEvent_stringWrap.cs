/*
 * Exposes UnityEvent<string> to Lua under the name UnityEvent_string. Register declares the class
 * with UnityEventBase as its base and binds three methods plus __tostring. Each bound callback
 * reads its arguments from the Lua stack, calls the matching UnityEvent method, and passes any
 * exception to LuaDLL.toluaL_exception. Register has to run on a LuaState before scripts can reach
 * these functions.
 */
using System;
using LuaInterface;

public class UnityEngine_Events_UnityEvent_stringWrap
{
	public static void Register(LuaState L)
	{
		// The base type links this class to the UnityEventBase binding, and the last argument is
		// the name Lua code sees.
		L.BeginClass(typeof(UnityEngine.Events.UnityEvent<System.String>), typeof(UnityEngine.Events.UnityEventBase), "UnityEvent_string");
		L.RegFunction("AddListener", new LuaCSFunction(AddListener));
		L.RegFunction("RemoveListener", new LuaCSFunction(RemoveListener));
		L.RegFunction("Invoke", new LuaCSFunction(Invoke));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddListener(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the event at position 1 and the listener at
			// position 2. The returned 0 means nothing is pushed back to Lua.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Events.UnityEvent<System.String> obj = (UnityEngine.Events.UnityEvent<System.String>)ToLua.CheckObject<UnityEngine.Events.UnityEvent<System.String>>(L, 1);
			UnityEngine.Events.UnityAction<System.String> arg0 = (UnityEngine.Events.UnityAction<System.String>)ToLua.CheckDelegate<UnityEngine.Events.UnityAction<System.String>>(L, 2);
			obj.AddListener(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Events.UnityEvent<System.String> obj = (UnityEngine.Events.UnityEvent<System.String>)ToLua.CheckObject<UnityEngine.Events.UnityEvent<System.String>>(L, 1);
			UnityEngine.Events.UnityAction<System.String> arg0 = (UnityEngine.Events.UnityAction<System.String>)ToLua.CheckDelegate<UnityEngine.Events.UnityAction<System.String>>(L, 2);
			obj.RemoveListener(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Events.UnityEvent<System.String> obj = (UnityEngine.Events.UnityEvent<System.String>)ToLua.CheckObject<UnityEngine.Events.UnityEvent<System.String>>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.Invoke(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
