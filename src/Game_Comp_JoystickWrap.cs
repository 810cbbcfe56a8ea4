/*
 * Gives Lua read and write access to the etcJoystick, x and y fields of a Game.Comp.Joystick
 * MonoBehaviour, and supports == through Unity object equality. No New is registered, so scripts
 * work on an instance already in the scene. Getters and setters take the receiver from slot 1
 * without a type check. A nil or foreign receiver therefore fails at the cast and is reported as
 * an attempt to index that field on a nil value.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Game_Comp_JoystickWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Game.Comp.Joystick), typeof(MonoBehaviour), null);
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so all three fields are writable from Lua.
		L.RegVar("etcJoystick", new LuaCSFunction(get_etcJoystick), new LuaCSFunction(set_etcJoystick));
		L.RegVar("x", new LuaCSFunction(get_x), new LuaCSFunction(set_x));
		L.RegVar("y", new LuaCSFunction(get_y), new LuaCSFunction(set_y));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are read untyped and cast, so comparing with a non-Unity value throws
			// and comes back as a Lua error.
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool equal = left == right;
			LuaDLL.lua_pushboolean(L, equal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_etcJoystick(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.Joystick joystick = (Game.Comp.Joystick)target;
			ETCJoystick etcJoystick = joystick.etcJoystick;
			ToLua.Push(L, (UnityEngine.Object)etcJoystick);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index etcJoystick on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_x(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.Joystick joystick = (Game.Comp.Joystick)target;
			float x = joystick.x;
			LuaDLL.lua_pushnumber(L, x);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index x on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_y(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.Joystick joystick = (Game.Comp.Joystick)target;
			float y = joystick.y;
			LuaDLL.lua_pushnumber(L, y);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index y on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_etcJoystick(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.Joystick joystick = (Game.Comp.Joystick)target;
			// Unlike the receiver, the assigned value is type-checked. Writing anything but an
			// ETCJoystick raises an error before the field is touched.
			ETCJoystick etcJoystick = (ETCJoystick)ToLua.CheckObject<ETCJoystick>(L, 2);
			joystick.etcJoystick = etcJoystick;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index etcJoystick on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_x(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.Joystick joystick = (Game.Comp.Joystick)target;
			// The Lua double is narrowed to float on assignment, and the same holds for y below.
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			joystick.x = x;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index x on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_y(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.Joystick joystick = (Game.Comp.Joystick)target;
			float y = (float)LuaDLL.luaL_checknumber(L, 2);
			joystick.y = y;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index y on a nil value");
		}
	}
}
