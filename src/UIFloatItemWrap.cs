/// <summary>
/// Exposes the Unity component UIFloatItem to Lua through the tolua binding layer. Register
/// declares the class with MonoBehaviour as its base, then binds three methods, an equality
/// metamethod, a tostring metamethod and three fields. Each static callback reads its arguments
/// from the Lua stack, with the target object at index 1. It forwards the call to the C# member and
/// returns how many values it pushed back. Exceptions are caught and turned into Lua errors by
/// toluaL_exception, so they do not unwind through the native Lua call.
/// </summary>
public class UIFloatItemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIFloatItem), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("DoFloat", new LuaInterface.LuaCSFunction(DoFloat));
		L.RegFunction("SetContent", new LuaInterface.LuaCSFunction(SetContent));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(Reset));
		// Lua's == on two wrapped items goes through op_Equality, which compares them as
		// UnityEngine.Object.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("offset", new LuaInterface.LuaCSFunction(get_offset), new LuaInterface.LuaCSFunction(set_offset));
		L.RegVar("type", new LuaInterface.LuaCSFunction(get_type), new LuaInterface.LuaCSFunction(set_type));
		// The setter is null, so floatUI can be read from Lua but not assigned.
		L.RegVar("floatUI", new LuaInterface.LuaCSFunction(get_floatUI), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this method as a native callback, because Lua invokes it through a
	/// function pointer rather than a managed call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DoFloat(System.IntPtr L)
	{
		try
		{
			// The overload is chosen by stack size: item:DoFloat(pos) gives a count of 2 (self
			// plus position), and item:DoFloat(pos, fn) gives 3, adding a completion Action.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UIFloatItem obj = (UIFloatItem)LuaInterface.ToLua.CheckObject<UIFloatItem>(L, 1);
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
				obj.DoFloat(arg0);
				return 0;
			}
			else if (count == 3)
			{
				UIFloatItem obj = (UIFloatItem)LuaInterface.ToLua.CheckObject<UIFloatItem>(L, 1);
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				obj.DoFloat(arg0, arg1);
				return 0;
			}
			else
			{
				// Any other argument count raises a Lua error instead of calling DoFloat.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIFloatItem.DoFloat");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetContent(System.IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the item and the string content.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIFloatItem obj = (UIFloatItem)LuaInterface.ToLua.CheckObject<UIFloatItem>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetContent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIFloatItem obj = (UIFloatItem)LuaInterface.ToLua.CheckObject<UIFloatItem>(L, 1);
			obj.Reset();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used without a type check, and both values are cast to
			// UnityEngine.Object. Unity's overloaded == then applies, so a destroyed object
			// compares equal to nil.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One result is returned: the boolean pushed above.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_offset(System.IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it to toluaL_exception together
		// with the nil-index message.
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// A null or non-UIFloatItem self fails here, and the catch reports it with the
			// "attempt to index offset" message.
			UnityEngine.Vector2 ret = ((UIFloatItem)obj).offset;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index offset on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			int ret = ((UIFloatItem)obj).type;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index type on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_floatUI(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.RectTransform ret = ((UIFloatItem)obj).floatUI;
			// The RectTransform is pushed with PushSealed, the push variant used here for this
			// component type.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index floatUI on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_offset(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFloatItem self = (UIFloatItem)obj;
			// The new value is read from stack index 2 as a Vector2.
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			self.offset = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index offset on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFloatItem self = (UIFloatItem)obj;
			// luaL_checknumber returns a double, and the int cast truncates toward zero, so
			// assigning 2.7 from Lua stores 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.type = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index type on a nil value");
		}
	}
}
