/// <summary>
/// Exposes the plain C# class UIMouseDragController to Lua. Register binds a constructor under the
/// name New, five methods that return nothing, and tostring. Each method wrapper requires exactly
/// one stack value (the instance) except SetData, which also takes a GameObject. The instance is
/// resolved with CheckObject and the call is forwarded. Exceptions are converted into Lua errors by
/// toluaL_exception. The order in which Lua should call Init, SetData, Update, Clear and Release is
/// up to UIMouseDragController, since the wrapper enforces none.
/// </summary>
public class UIMouseDragControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIMouseDragController), typeof(System.Object), null);
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("SetData", new LuaInterface.LuaCSFunction(SetData));
		L.RegFunction("Update", new LuaInterface.LuaCSFunction(Update));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(Clear));
		L.RegFunction("Release", new LuaInterface.LuaCSFunction(Release));
		// From Lua, the constructor is reached as UIMouseDragController.New().
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateUIMouseDragController));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIMouseDragController(System.IntPtr L)
	{
		try
		{
			// The constructor takes no arguments, so any value on the stack raises a Lua error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UIMouseDragController obj = new UIMouseDragController();
				// The new instance is wrapped and pushed as the single return value.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UIMouseDragController.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Called with colon syntax, so the only stack value is the instance itself.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIMouseDragController obj = (UIMouseDragController)LuaInterface.ToLua.CheckObject<UIMouseDragController>(L, 1);
			obj.Init();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIMouseDragController obj = (UIMouseDragController)LuaInterface.ToLua.CheckObject<UIMouseDragController>(L, 1);
			// Argument 2 is verified to be a GameObject before SetData runs; anything else throws
			// and becomes a Lua error.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.SetData(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIMouseDragController obj = (UIMouseDragController)LuaInterface.ToLua.CheckObject<UIMouseDragController>(L, 1);
			// Each Lua call forwards exactly one Update to the controller, and nothing is returned
			// to Lua.
			obj.Update();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIMouseDragController obj = (UIMouseDragController)LuaInterface.ToLua.CheckObject<UIMouseDragController>(L, 1);
			obj.Clear();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Release(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIMouseDragController obj = (UIMouseDragController)LuaInterface.ToLua.CheckObject<UIMouseDragController>(L, 1);
			// Release is forwarded as is; the wrapper does not drop or invalidate the Lua
			// reference afterwards.
			obj.Release();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
