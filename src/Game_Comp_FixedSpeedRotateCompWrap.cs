/*
 * Exposes Game.Comp.FixedSpeedRotateComp to Lua. Register builds its class table with
 * FrameComponent as the base. Each static callback reads its arguments off the Lua stack, calls
 * the matching member and pushes any result back. Every callback catches exceptions and turns them
 * into Lua errors, so a failure inside the component surfaces in the calling script. Lua can
 * construct the component with New, drive Added, Removed, Update and SetForward, read and write
 * speed, and only read isRun.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Game_Comp_FixedSpeedRotateCompWrap
{
	public static void Register(LuaState L)
	{
		// Naming FrameComponent as the base lets Lua look up inherited members through the base
		// class table. Every RegFunction and RegVar call must sit between BeginClass and EndClass
		// to land in this class.
		L.BeginClass(typeof(Game.Comp.FixedSpeedRotateComp), typeof(SceneBase.Components.FrameComponent), null);
		L.RegFunction("Added", new LuaCSFunction(Added));
		L.RegFunction("Removed", new LuaCSFunction(Removed));
		L.RegFunction("Update", new LuaCSFunction(Update));
		L.RegFunction("SetForward", new LuaCSFunction(SetForward));
		L.RegFunction("New", new LuaCSFunction(_CreateGame_Comp_FixedSpeedRotateComp));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("speed", new LuaCSFunction(get_speed), new LuaCSFunction(set_speed));
		// A null setter makes isRun read-only from Lua, so assigning it from a script raises an
		// error instead of changing the component.
		L.RegVar("isRun", new LuaCSFunction(get_isRun), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGame_Comp_FixedSpeedRotateComp(IntPtr L)
	{
		try
		{
			// New accepts no arguments. With an empty stack it pushes the fresh component and
			// returns 1, the count of values handed back to Lua.
			if (LuaDLL.lua_gettop(L) == 0)
			{
				Game.Comp.FixedSpeedRotateComp comp = new Game.Comp.FixedSpeedRotateComp();
				ToLua.PushObject(L, comp);
				return 1;
			}

			// Any argument at all, even nil, makes the stack count non-zero and ends here with a
			// Lua error.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Game.Comp.FixedSpeedRotateComp.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Added(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Game.Comp.FixedSpeedRotateComp self = (Game.Comp.FixedSpeedRotateComp)ToLua.CheckObject<Game.Comp.FixedSpeedRotateComp>(L, 1);
			self.Added();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Removed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Game.Comp.FixedSpeedRotateComp self = (Game.Comp.FixedSpeedRotateComp)ToLua.CheckObject<Game.Comp.FixedSpeedRotateComp>(L, 1);
			self.Removed();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Game.Comp.FixedSpeedRotateComp self = (Game.Comp.FixedSpeedRotateComp)ToLua.CheckObject<Game.Comp.FixedSpeedRotateComp>(L, 1);
			self.Update();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetForward(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Game.Comp.FixedSpeedRotateComp self = (Game.Comp.FixedSpeedRotateComp)ToLua.CheckObject<Game.Comp.FixedSpeedRotateComp>(L, 1);
			// Self sits at slot 1 because obj:SetForward(v) arrives as SetForward(obj, v), so the
			// vector is read from slot 2.
			Vector3 forward = ToLua.ToVector3(L, 2);
			self.SetForward(forward);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_speed(IntPtr L)
	{
		// target is declared outside the try so the catch block can pass whatever receiver was
		// read into the error report.
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.FixedSpeedRotateComp comp = (Game.Comp.FixedSpeedRotateComp)target;
			float speed = comp.speed;
			LuaDLL.lua_pushnumber(L, speed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index speed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isRun(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.FixedSpeedRotateComp comp = (Game.Comp.FixedSpeedRotateComp)target;
			bool isRun = comp.isRun;
			LuaDLL.lua_pushboolean(L, isRun);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index isRun on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_speed(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.FixedSpeedRotateComp comp = (Game.Comp.FixedSpeedRotateComp)target;
			// luaL_checknumber raises a Lua error for a non-numeric value. The double it returns
			// is narrowed to float, so 0.1 is stored as the nearest float value.
			float speed = (float)LuaDLL.luaL_checknumber(L, 2);
			comp.speed = speed;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index speed on a nil value");
		}
	}
}
