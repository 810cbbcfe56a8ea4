/// <summary>
/// Exposes SceneObjectMgr to Lua through the ToLua binding: Register opens the class, binds each
/// Lua-visible name to a static callback, and declares maxID, mainRole and objCount as properties.
/// BeginClass and EndClass bracket all of these registrations. Each callback receives the raw Lua
/// state pointer and reads its arguments from the Lua stack, with the manager instance in slot 1
/// for the instance members. It then calls the matching SceneObjectMgr member and returns the
/// number of values it pushed back. Overloads are chosen first by argument count and, when counts
/// tie, by the Lua type in slot 2. Exceptions are caught in every callback and handed to
/// toluaL_exception to become Lua errors.
/// </summary>
public class SceneBase_SceneObjects_SceneObjectMgrWrap
{
	/// <summary>
	/// New members must be registered between BeginClass and EndClass, as the lines below are. The
	/// second argument to BeginClass gives System.Object as the base type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SceneBase.SceneObjects.SceneObjectMgr), typeof(System.Object), null);
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("RegisterUpdate", new LuaInterface.LuaCSFunction(RegisterUpdate));
		L.RegFunction("UnRegisterUpdate", new LuaInterface.LuaCSFunction(UnRegisterUpdate));
		L.RegFunction("RegisterLateUpdate", new LuaInterface.LuaCSFunction(RegisterLateUpdate));
		L.RegFunction("UnRegisterLateUpdate", new LuaInterface.LuaCSFunction(UnRegisterLateUpdate));
		L.RegFunction("GetFreeObj", new LuaInterface.LuaCSFunction(GetFreeObj));
		L.RegFunction("RecycleObj", new LuaInterface.LuaCSFunction(RecycleObj));
		L.RegFunction("GetFreeComp", new LuaInterface.LuaCSFunction(GetFreeComp));
		L.RegFunction("RecycleComp", new LuaInterface.LuaCSFunction(RecycleComp));
		L.RegFunction("GetSceneObjs", new LuaInterface.LuaCSFunction(GetSceneObjs));
		L.RegFunction("AddObjToList", new LuaInterface.LuaCSFunction(AddObjToList));
		L.RegFunction("RemoveObjFromList", new LuaInterface.LuaCSFunction(RemoveObjFromList));
		L.RegFunction("GetObj", new LuaInterface.LuaCSFunction(GetObj));
		L.RegFunction("GetObjByRenderObj", new LuaInterface.LuaCSFunction(GetObjByRenderObj));
		L.RegFunction("GetObjByMainBody", new LuaInterface.LuaCSFunction(GetObjByMainBody));
		L.RegFunction("GetPossibleColSo", new LuaInterface.LuaCSFunction(GetPossibleColSo));
		L.RegFunction("OnSceneLoaded", new LuaInterface.LuaCSFunction(OnSceneLoaded));
		L.RegFunction("GetObjsInRect", new LuaInterface.LuaCSFunction(GetObjsInRect));
		L.RegFunction("GetObjsInCircle", new LuaInterface.LuaCSFunction(GetObjsInCircle));
		L.RegFunction("GetSceneGo", new LuaInterface.LuaCSFunction(GetSceneGo));
		L.RegFunction("RecycleSceneGo", new LuaInterface.LuaCSFunction(RecycleSceneGo));
		L.RegFunction("DestroyAllSceneGo", new LuaInterface.LuaCSFunction(DestroyAllSceneGo));
		// Lua's New is routed to the constructor wrapper below, since a C# constructor cannot be
		// registered directly.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateSceneBase_SceneObjects_SceneObjectMgr));
		// The __tostring metamethod lets Lua's tostring on an instance fall back to the C#
		// object's string form through op_ToString.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Properties take a getter and a setter callback, which Lua reaches through normal field
		// reads and writes on the instance.
		L.RegVar("maxID", new LuaInterface.LuaCSFunction(get_maxID), new LuaInterface.LuaCSFunction(set_maxID));
		L.RegVar("mainRole", new LuaInterface.LuaCSFunction(get_mainRole), new LuaInterface.LuaCSFunction(set_mainRole));
		// Passing null as the setter leaves objCount without a registered setter, so Lua code can
		// read it but has no setter to call.
		L.RegVar("objCount", new LuaInterface.LuaCSFunction(get_objCount), null);
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as a LuaCSFunction callback so
	/// native Lua code can call it on ahead-of-time compiled platforms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSceneBase_SceneObjects_SceneObjectMgr(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns how many values the caller passed, which decides the branch
			// below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is exposed, so New must be called with no
			// arguments at all.
			if (count == 0)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = new SceneBase.SceneObjects.SceneObjectMgr();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument count other than zero raises a Lua error through luaL_throw instead
				// of building an object.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SceneBase.SceneObjects.SceneObjectMgr.New");
			}
		}
		catch (System.Exception e)
		{
			// An exception thrown inside the constructor is converted to a Lua error here rather
			// than left to propagate across the native boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// The single expected value is the instance itself, as supplied by a colon call,
			// because Init takes no parameters.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			obj.Init();
			// Returning 0 tells Lua that no results were pushed.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterUpdate(System.IntPtr L)
	{
		try
		{
			// The count includes the instance in slot 1, so 3, 4 and 5 correspond to the two-,
			// three- and four-parameter overloads.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				// luaL_checknumber raises a Lua error on a non-number and returns a double, which
				// is narrowed here to float.
				System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				// CheckDelegate turns the Lua function in slot 3 into an OnTimerEvent delegate
				// that C# code can invoke later.
				UnityBase.Timer.OnTimerEvent arg1 = LuaInterface.ToLua.CheckDelegate<UnityBase.Timer.OnTimerEvent>(L, 3);
				object o = obj.RegisterUpdate(arg0, arg1);
				// The result is typed as object, so the general Push is used, and it picks the Lua
				// representation from the runtime value.
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 4)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				UnityBase.Timer.OnTimerEvent arg1 = LuaInterface.ToLua.CheckDelegate<UnityBase.Timer.OnTimerEvent>(L, 3);
				// The cast to int truncates toward zero: 2.9 becomes 2 and -2.9 becomes -2.
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				object o = obj.RegisterUpdate(arg0, arg1, arg2);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 5)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				UnityBase.Timer.OnTimerEvent arg1 = LuaInterface.ToLua.CheckDelegate<UnityBase.Timer.OnTimerEvent>(L, 3);
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				// ToVarObject accepts any Lua value in slot 5 and passes it on as a plain object.
				object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
				object o = obj.RegisterUpdate(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				// Any other count, such as 2 when the callback is missing, or 6, raises a Lua
				// error naming the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SceneBase.SceneObjects.SceneObjectMgr.RegisterUpdate");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnRegisterUpdate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The delegate test has to come before the System.Object test, because any value
			// satisfies the second; with the order swapped, a Lua function would always reach the
			// object overload.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityBase.Timer.OnTimerEvent>(L, 2))
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				// CheckTypes has already confirmed the type, so a plain ToObject followed by a
				// cast is enough here.
				UnityBase.Timer.OnTimerEvent arg0 = (UnityBase.Timer.OnTimerEvent)LuaInterface.ToLua.ToObject(L, 2);
				obj.UnRegisterUpdate(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.Object>(L, 2))
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				// Values that are not OnTimerEvent delegates arrive here and are forwarded to the
				// object overload of UnRegisterUpdate.
				object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
				obj.UnRegisterUpdate(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SceneBase.SceneObjects.SceneObjectMgr.UnRegisterUpdate");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterLateUpdate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// These three arities mirror RegisterUpdate: interval and callback, then an added
			// integer, then an added arbitrary object.
			if (count == 3)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				UnityBase.Timer.OnTimerEvent arg1 = LuaInterface.ToLua.CheckDelegate<UnityBase.Timer.OnTimerEvent>(L, 3);
				object o = obj.RegisterLateUpdate(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 4)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				UnityBase.Timer.OnTimerEvent arg1 = LuaInterface.ToLua.CheckDelegate<UnityBase.Timer.OnTimerEvent>(L, 3);
				// As in RegisterUpdate, the number in slot 4 is truncated toward zero when cast to
				// int.
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				object o = obj.RegisterLateUpdate(arg0, arg1, arg2);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 5)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				UnityBase.Timer.OnTimerEvent arg1 = LuaInterface.ToLua.CheckDelegate<UnityBase.Timer.OnTimerEvent>(L, 3);
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
				object o = obj.RegisterLateUpdate(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SceneBase.SceneObjects.SceneObjectMgr.RegisterLateUpdate");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnRegisterLateUpdate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// As in UnRegisterUpdate, the delegate overload is tried first so that a Lua function
			// is not caught by the catch-all object test.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityBase.Timer.OnTimerEvent>(L, 2))
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				UnityBase.Timer.OnTimerEvent arg0 = (UnityBase.Timer.OnTimerEvent)LuaInterface.ToLua.ToObject(L, 2);
				obj.UnRegisterLateUpdate(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.Object>(L, 2))
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				// Any other value in slot 2 is passed through unconverted as an object.
				object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
				obj.UnRegisterLateUpdate(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SceneBase.SceneObjects.SceneObjectMgr.UnRegisterLateUpdate");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFreeObj(System.IntPtr L)
	{
		try
		{
			// The two values are the instance and a type.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// CheckMonoType requires slot 2 to hold a System.Type value from Lua, and raises a Lua
			// error otherwise.
			System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
			SceneBase.SceneObjects.SceneObject o = obj.GetFreeObj(arg0);
			// PushObject hands the resulting SceneObject to Lua as userdata that refers to the C#
			// object.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RecycleObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// Both slots are type-checked, so passing a component or another class instead of a
			// SceneObject fails before RecycleObj runs.
			SceneBase.SceneObjects.SceneObject arg0 = (SceneBase.SceneObjects.SceneObject)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObject>(L, 2);
			obj.RecycleObj(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFreeComp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// This follows the same pattern as GetFreeObj, except that the manager returns a
			// Component for the requested type.
			System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
			SceneBase.Components.Component o = obj.GetFreeComp(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RecycleComp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// The component in slot 2 must be a SceneBase.Components.Component userdata, or a Lua
			// error is raised.
			SceneBase.Components.Component arg0 = (SceneBase.Components.Component)LuaInterface.ToLua.CheckObject<SceneBase.Components.Component>(L, 2);
			obj.RecycleComp(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSceneObjs(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// The List is returned to Lua as a single userdata value, not as a Lua table.
			System.Collections.Generic.List<SceneBase.SceneObjects.SceneObject> o = obj.GetSceneObjs();
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddObjToList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// The object to add must be a SceneObject userdata; any other value is rejected by
			// CheckObject.
			SceneBase.SceneObjects.SceneObject arg0 = (SceneBase.SceneObjects.SceneObject)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObject>(L, 2);
			obj.AddObjToList(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveObjFromList(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// A Lua number selects the Int32 overload and a SceneObject userdata selects the
			// object overload; all other values fall through to the throw.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.Int32>(L, 2))
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				// The number is read with lua_tonumber and truncated to int, so 7.5 removes entry
				// 7.
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				obj.RemoveObjFromList(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<SceneBase.SceneObjects.SceneObject>(L, 2))
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				// CheckTypes already confirmed a SceneObject, so a direct ToObject cast is enough.
				SceneBase.SceneObjects.SceneObject arg0 = (SceneBase.SceneObjects.SceneObject)LuaInterface.ToLua.ToObject(L, 2);
				obj.RemoveObjFromList(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SceneBase.SceneObjects.SceneObjectMgr.RemoveObjFromList");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// The lookup key is read as a number and truncated to int before GetObj runs.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			SceneBase.SceneObjects.SceneObject o = obj.GetObj(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetObjByRenderObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// Slot 2 must be a UnityEngine.GameObject userdata; CheckObject with an explicit Type
			// is used for this class.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			SceneBase.SceneObjects.SceneObject o = obj.GetObjByRenderObj(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetObjByMainBody(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// Like GetObjByRenderObj, this takes a GameObject and returns the matching SceneObject
			// through PushObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			SceneBase.SceneObjects.SceneObject o = obj.GetObjByMainBody(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetPossibleColSo(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Three values mean target object plus list; four add a predicate delegate that is
			// passed to the three-parameter overload.
			if (count == 3)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				SceneBase.SceneObjects.SceneObject arg0 = (SceneBase.SceneObjects.SceneObject)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObject>(L, 2);
				// The list is a reference type, so the same List instance the Lua caller holds is
				// passed in, and any changes the method makes to it are visible to that caller.
				System.Collections.Generic.List<SceneBase.SceneObjects.SceneObject> arg1 = (System.Collections.Generic.List<SceneBase.SceneObjects.SceneObject>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<SceneBase.SceneObjects.SceneObject>));
				obj.GetPossibleColSo(arg0, arg1);
				// No results are pushed, so Lua gets any output only through the list it passed.
				return 0;
			}
			else if (count == 4)
			{
				SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
				SceneBase.SceneObjects.SceneObject arg0 = (SceneBase.SceneObjects.SceneObject)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObject>(L, 2);
				System.Collections.Generic.List<SceneBase.SceneObjects.SceneObject> arg1 = (System.Collections.Generic.List<SceneBase.SceneObjects.SceneObject>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<SceneBase.SceneObjects.SceneObject>));
				// The Lua function in slot 4 is wrapped as a Func that takes a SceneObject and
				// returns a bool.
				System.Func<SceneBase.SceneObjects.SceneObject, System.Boolean> arg2 = LuaInterface.ToLua.CheckDelegate<System.Func<SceneBase.SceneObjects.SceneObject, System.Boolean>>(L, 4);
				obj.GetPossibleColSo(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SceneBase.SceneObjects.SceneObjectMgr.GetPossibleColSo");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnSceneLoaded(System.IntPtr L)
	{
		try
		{
			// Five values are the instance plus four numbers, forwarded in stack order as arg0 to
			// arg3.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.OnSceneLoaded(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetObjsInRect(System.IntPtr L)
	{
		try
		{
			// Slots 2 to 5 map in order to the four float parameters, each narrowed from a Lua
			// number.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int[] o = obj.GetObjsInRect(arg0, arg1, arg2, arg3);
			// The int array result is pushed as one Lua value with the general Push.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetObjsInCircle(System.IntPtr L)
	{
		try
		{
			// Four values are the instance plus three numbers, each narrowed to float.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int[] o = obj.GetObjsInCircle(arg0, arg1, arg2);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSceneGo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			// CheckString requires a string in slot 2, which is used as the key for GetSceneGo.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.GetSceneGo(arg0);
			// The GameObject result is pushed with PushSealed.
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RecycleSceneGo(System.IntPtr L)
	{
		try
		{
			// The instance, a string key and the GameObject to return are all required, in that
			// order.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			obj.RecycleSceneGo(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DestroyAllSceneGo(System.IntPtr L)
	{
		try
		{
			// Only the instance is expected; DestroyAllSceneGo takes no parameters.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObjectMgr>(L, 1);
			obj.DestroyAllSceneGo();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxID(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass it to toluaL_exception along with
		// the nil-index message.
		object o = null;

		try
		{
			// ToObject does no type check, so a wrong type in slot 1 fails on the cast below and
			// is handled by the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 held nil, o is null and reading maxID throws; that exception is reported
			// with the nil-index message.
			System.Int32 ret = ((SceneBase.SceneObjects.SceneObjectMgr)o).maxID;
			// lua_pushinteger pushes the Int32 as a Lua integer value.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index maxID on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mainRole(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// The same pattern as get_maxID, except that the SceneObject result is pushed as
			// userdata.
			SceneBase.SceneObjects.SceneObject ret = ((SceneBase.SceneObjects.SceneObjectMgr)o).mainRole;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index mainRole on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_objCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// objCount is only read here, since no setter was registered for it.
			System.Int32 ret = ((SceneBase.SceneObjects.SceneObjectMgr)o).objCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index objCount on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxID(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The instance is read without a type check, as in the getters; a wrong type fails on
			// the cast to SceneObjectMgr.
			o = LuaInterface.ToLua.ToObject(L, 1);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)o;
			// The assigned value must be a number and is truncated toward zero, so assigning 9.99
			// stores 9.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.maxID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index maxID on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mainRole(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SceneBase.SceneObjects.SceneObjectMgr obj = (SceneBase.SceneObjects.SceneObjectMgr)o;
			// The new value must pass CheckObject as a SceneObject before it is stored in
			// mainRole.
			SceneBase.SceneObjects.SceneObject arg0 = (SceneBase.SceneObjects.SceneObject)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObject>(L, 2);
			obj.mainRole = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index mainRole on a nil value");
		}
	}
}
