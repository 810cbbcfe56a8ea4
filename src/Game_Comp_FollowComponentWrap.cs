/*
 * Binds Game.Comp.FollowComponent for Lua under the LateFrameComponent base. Scripts create it
 * with New and pick what it follows through SetTargetSo, for a SceneObject, or SetTargetTransform,
 * for a Unity Transform. They then set an offset and can also call Update directly. SetOffset is
 * the one overloaded entry: it chooses between a Vector3 form and three separate numbers by the
 * argument count on the stack. Every callback converts exceptions into Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Game_Comp_FollowComponentWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Game.Comp.FollowComponent), typeof(SceneBase.Components.LateFrameComponent), null);
		L.RegFunction("Added", new LuaCSFunction(Added));
		L.RegFunction("Removed", new LuaCSFunction(Removed));
		L.RegFunction("SetTargetSo", new LuaCSFunction(SetTargetSo));
		L.RegFunction("SetTargetTransform", new LuaCSFunction(SetTargetTransform));
		L.RegFunction("SetOffset", new LuaCSFunction(SetOffset));
		L.RegFunction("Update", new LuaCSFunction(Update));
		L.RegFunction("New", new LuaCSFunction(_CreateGame_Comp_FollowComponent));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGame_Comp_FollowComponent(IntPtr L)
	{
		try
		{
			if (LuaDLL.lua_gettop(L) == 0)
			{
				Game.Comp.FollowComponent comp = new Game.Comp.FollowComponent();
				ToLua.PushObject(L, comp);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Game.Comp.FollowComponent.New");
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
			Game.Comp.FollowComponent self = (Game.Comp.FollowComponent)ToLua.CheckObject<Game.Comp.FollowComponent>(L, 1);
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
			Game.Comp.FollowComponent self = (Game.Comp.FollowComponent)ToLua.CheckObject<Game.Comp.FollowComponent>(L, 1);
			self.Removed();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTargetSo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Game.Comp.FollowComponent self = (Game.Comp.FollowComponent)ToLua.CheckObject<Game.Comp.FollowComponent>(L, 1);
			// CheckObject verifies that slot 2 holds a SceneObject before the cast, so a value of
			// another type errors out here rather than reaching SetTargetSo.
			SceneBase.SceneObjects.SceneObject target = (SceneBase.SceneObjects.SceneObject)ToLua.CheckObject<SceneBase.SceneObjects.SceneObject>(L, 2);
			self.SetTargetSo(target);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTargetTransform(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Game.Comp.FollowComponent self = (Game.Comp.FollowComponent)ToLua.CheckObject<Game.Comp.FollowComponent>(L, 1);
			// This is the same check for a Unity Transform. Since the two target setters are
			// separate entries, Lua must call the one that matches its target's type.
			Transform target = (Transform)ToLua.CheckObject<Transform>(L, 2);
			self.SetTargetTransform(target);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOffset(IntPtr L)
	{
		try
		{
			// The count includes self, so obj:SetOffset(v) gives 2 and obj:SetOffset(1, 2, 3)
			// gives 4. No other count is accepted.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				Game.Comp.FollowComponent self = (Game.Comp.FollowComponent)ToLua.CheckObject<Game.Comp.FollowComponent>(L, 1);
				Vector3 offset = ToLua.ToVector3(L, 2);
				self.SetOffset(offset);
				return 0;
			}
			else if (count == 4)
			{
				Game.Comp.FollowComponent self = (Game.Comp.FollowComponent)ToLua.CheckObject<Game.Comp.FollowComponent>(L, 1);
				// Each coordinate is checked as a number on its own, so a nil y fails on slot 3
				// before SetOffset runs.
				float x = (float)LuaDLL.luaL_checknumber(L, 2);
				float y = (float)LuaDLL.luaL_checknumber(L, 3);
				float z = (float)LuaDLL.luaL_checknumber(L, 4);
				self.SetOffset(x, y, z);
				return 0;
			}
			else
			{
				// Counts such as 3, for example a missing z, land here and raise a Lua error
				// naming the method.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Game.Comp.FollowComponent.SetOffset");
			}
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
			Game.Comp.FollowComponent self = (Game.Comp.FollowComponent)ToLua.CheckObject<Game.Comp.FollowComponent>(L, 1);
			self.Update();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
