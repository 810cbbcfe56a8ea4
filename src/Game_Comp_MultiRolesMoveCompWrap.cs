/// <summary>
/// Exposes Game.Comp.MultiRolesMoveComp to Lua through ToLua: Register builds a Lua class whose
/// base is SceneBase.Components.FrameComponent and maps each Lua name to a static callback here.
/// Every callback reads its arguments from the Lua stack by slot, with the component itself in slot
/// 1. It then forwards them to the C# instance and returns how many values it left on the stack for
/// Lua. Any C# exception is caught and turned into a Lua error through toluaL_exception. Register
/// must run before Lua scripts can use any of these names.
/// </summary>
public class Game_Comp_MultiRolesMoveCompWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing FrameComponent as the base lets Lua look up members registered for that base
		// when this class lacks them; everything between BeginClass and EndClass is attached to
		// this one class.
		L.BeginClass(typeof(Game.Comp.MultiRolesMoveComp), typeof(SceneBase.Components.FrameComponent));
		L.RegFunction("Added", new LuaInterface.LuaCSFunction(Added));
		L.RegFunction("ResetData", new LuaInterface.LuaCSFunction(ResetData));
		L.RegFunction("GiveUp", new LuaInterface.LuaCSFunction(GiveUp));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("SetRoles", new LuaInterface.LuaCSFunction(SetRoles));
		L.RegFunction("RemoveRole", new LuaInterface.LuaCSFunction(RemoveRole));
		L.RegFunction("InitPos", new LuaInterface.LuaCSFunction(InitPos));
		L.RegFunction("Update", new LuaInterface.LuaCSFunction(Update));
		L.RegFunction("OnMove", new LuaInterface.LuaCSFunction(OnMove));
		L.RegFunction("OnEndMove", new LuaInterface.LuaCSFunction(OnEndMove));
		L.RegFunction("Stop", new LuaInterface.LuaCSFunction(Stop));
		L.RegFunction("ClearAll", new LuaInterface.LuaCSFunction(ClearAll));
		// New is bound without an explicit LuaCSFunction wrapper, unlike the methods above, and is
		// the only way Lua can construct the component.
		L.RegFunction("New", _CreateGame_Comp_MultiRolesMoveComp);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// isRun and speed get both a getter and a setter, while forward passes null as its setter,
		// so Lua can read forward but not assign it.
		L.RegVar("isRun", get_isRun, set_isRun);
		L.RegVar("forward", get_forward, null);
		L.RegVar("speed", get_speed, set_speed);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGame_Comp_MultiRolesMoveComp(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values Lua passed; for New there is no self slot, so
			// a bare call to New yields zero.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound, so New with any argument at all, such
			// as New(5), falls through to the error branch.
			if (count == 0)
			{
				Game.Comp.MultiRolesMoveComp obj = new Game.Comp.MultiRolesMoveComp();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises the Lua error itself; its return value is handed back only to
				// satisfy the callback signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Game.Comp.MultiRolesMoveComp.New");
			}
		}
		catch (System.Exception e)
		{
			// Converting the exception here keeps it from crossing the native Lua boundary; Lua
			// instead sees an ordinary error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Added(System.IntPtr L)
	{
		try
		{
			// The expected count includes the self slot, so a Lua call with no extra arguments,
			// such as comp:Added(), has exactly 1 value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects a slot 1 value that is not a MultiRolesMoveComp, so calling with
			// a dot instead of a colon fails here.
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			obj.Added();
			// Zero tells Lua the call returns nothing, matching the void C# method.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ResetData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			obj.ResetData();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GiveUp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			obj.GiveUp();
			return 0;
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
			// Four slots are the component plus three numbers; a call such as comp:Init(1, 2, 3)
			// puts 1, 2 and 3 in slots 2 to 4.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			// luaL_checknumber yields a double, and the cast narrows it to float, so values beyond
			// float precision are rounded before Init sees them.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.Init(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetRoles(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			// CheckObjectArray turns the Lua value in slot 2 into a SceneObject[]; the whole array
			// is built before SetRoles runs.
			SceneBase.SceneObjects.SceneObject[] arg0 = LuaInterface.ToLua.CheckObjectArray<SceneBase.SceneObjects.SceneObject>(L, 2);
			obj.SetRoles(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveRole(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			// A single SceneObject is checked and cast here, so RemoveRole takes one role per call
			// rather than an array.
			SceneBase.SceneObjects.SceneObject arg0 = (SceneBase.SceneObjects.SceneObject)LuaInterface.ToLua.CheckObject<SceneBase.SceneObjects.SceneObject>(L, 2);
			obj.RemoveRole(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitPos(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			// Slot 2 is converted with ToVector3 instead of one of the Check helpers used for the
			// other arguments.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.InitPos(arg0);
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
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			obj.Update();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnMove(System.IntPtr L)
	{
		try
		{
			// Three slots are the component and two numbers, which are read in order as the two
			// float parameters of OnMove.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.OnMove(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnEndMove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			obj.OnEndMove();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Stop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			obj.Stop();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClearAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Game.Comp.MultiRolesMoveComp obj = (Game.Comp.MultiRolesMoveComp)LuaInterface.ToLua.CheckObject<Game.Comp.MultiRolesMoveComp>(L, 1);
			obj.ClearAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isRun(System.IntPtr L)
	{
		// obj is declared before the try so that the catch can still pass whatever was read,
		// possibly null, to the error helper.
		object obj = null;

		try
		{
			// Property getters skip the argument-count check and read slot 1 with ToObject, then
			// cast; a nil or wrong-typed self fails at the cast or member access inside the try.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			bool ret = ((Game.Comp.MultiRolesMoveComp)obj).isRun;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			// One value is pushed, so the Lua expression comp.isRun evaluates to that boolean.
			return 1;
		}
		catch (System.Exception e)
		{
			// This overload gets the object and a nil-index message, so it can report indexing
			// isRun on nil instead of a bare cast or null error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index isRun on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_forward(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Vector3 ret = ((Game.Comp.MultiRolesMoveComp)obj).forward;
			// The Vector3 result is pushed through the generic ToLua.Push overload for vectors,
			// rather than a raw LuaDLL push as for bool and float.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index forward on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_speed(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			float ret = ((Game.Comp.MultiRolesMoveComp)obj).speed;
			// speed is a float but Lua numbers are doubles, so it widens exactly when pushed.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index speed on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isRun(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Game.Comp.MultiRolesMoveComp self = (Game.Comp.MultiRolesMoveComp)obj;
			// luaL_checkboolean reads slot 2 as a boolean; the assignment comp.isRun = true in Lua
			// arrives here with the value in slot 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.isRun = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index isRun on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_speed(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Game.Comp.MultiRolesMoveComp self = (Game.Comp.MultiRolesMoveComp)obj;
			// As in Init, the Lua number is narrowed to float before it is stored in speed.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.speed = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// Setters pass the same nil-index message as their getter, so a failed read or write
			// of speed produces the same Lua error text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index speed on a nil value");
		}
	}
}
