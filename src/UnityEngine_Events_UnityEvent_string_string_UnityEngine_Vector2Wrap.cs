/*
 * Binds UnityEvent<string, string, Vector2> for Lua as
 * UnityEvent_string_string_UnityEngine_Vector2, with UnityEventBase as its base class. Each
 * callback checks the stack, converts the Lua values to the event's C# types, and forwards them to
 * AddListener, RemoveListener or Invoke. Any exception raised inside a callback is caught and
 * handed to LuaDLL.toluaL_exception, whose result becomes the callback's return value.
 */
using System;
using LuaInterface;

public class UnityEngine_Events_UnityEvent_string_string_UnityEngine_Vector2Wrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2>), typeof(UnityEngine.Events.UnityEventBase), "UnityEvent_string_string_UnityEngine_Vector2");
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
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2> obj = (UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2>)ToLua.CheckObject<UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2>>(L, 1);
			// The listener must convert to a UnityAction with the same three parameter types,
			// because the event only accepts a delegate of that exact signature.
			UnityEngine.Events.UnityAction<System.String, System.String, UnityEngine.Vector2> arg0 = (UnityEngine.Events.UnityAction<System.String, System.String, UnityEngine.Vector2>)ToLua.CheckDelegate<UnityEngine.Events.UnityAction<System.String, System.String, UnityEngine.Vector2>>(L, 2);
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
			UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2> obj = (UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2>)ToLua.CheckObject<UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2>>(L, 1);
			UnityEngine.Events.UnityAction<System.String, System.String, UnityEngine.Vector2> arg0 = (UnityEngine.Events.UnityAction<System.String, System.String, UnityEngine.Vector2>)ToLua.CheckDelegate<UnityEngine.Events.UnityAction<System.String, System.String, UnityEngine.Vector2>>(L, 2);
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
			// Invoke takes four stack values in the order of the event's type parameters: the
			// event at position 1, the two strings at 2 and 3, and the Vector2 at 4. A Lua call
			// written as ev:Invoke(a, b, v) supplies exactly these, since the colon syntax passes
			// ev first.
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2> obj = (UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2>)ToLua.CheckObject<UnityEngine.Events.UnityEvent<System.String, System.String, UnityEngine.Vector2>>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			UnityEngine.Vector2 arg2 = ToLua.ToVector2(L, 4);
			obj.Invoke(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
