/*
 * Binds Game.Comp.ModelMatComp for Lua, exposing material control on renderers. AddMat registers a
 * material under a string key for a renderer and returns the resulting MatCtrlData. RemoveMat
 * takes a renderer and key pair, while Added, Removed, ResetData and GiveUp pass straight through
 * with only the receiver. The originMats and renderers fields are exposed for reading only.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class Game_Comp_ModelMatCompWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Game.Comp.ModelMatComp), typeof(SceneBase.Components.Component), null);
		L.RegFunction("Added", new LuaCSFunction(Added));
		L.RegFunction("AddMat", new LuaCSFunction(AddMat));
		L.RegFunction("RemoveMat", new LuaCSFunction(RemoveMat));
		L.RegFunction("Removed", new LuaCSFunction(Removed));
		L.RegFunction("ResetData", new LuaCSFunction(ResetData));
		L.RegFunction("GiveUp", new LuaCSFunction(GiveUp));
		L.RegFunction("New", new LuaCSFunction(_CreateGame_Comp_ModelMatComp));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Both fields have null setters, so a script can read them but cannot assign them.
		L.RegVar("originMats", new LuaCSFunction(get_originMats), null);
		L.RegVar("renderers", new LuaCSFunction(get_renderers), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGame_Comp_ModelMatComp(IntPtr L)
	{
		try
		{
			if (LuaDLL.lua_gettop(L) == 0)
			{
				Game.Comp.ModelMatComp comp = new Game.Comp.ModelMatComp();
				ToLua.PushObject(L, comp);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Game.Comp.ModelMatComp.New");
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
			Game.Comp.ModelMatComp self = (Game.Comp.ModelMatComp)ToLua.CheckObject<Game.Comp.ModelMatComp>(L, 1);
			self.Added();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddMat(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Four stack values are self, renderer, key and material, with giveup defaulting to
			// false. A fifth value supplies giveup explicitly, so obj:AddMat(r, "k", m) behaves as
			// obj:AddMat(r, "k", m, false).
			if (count == 4)
			{
				Game.Comp.ModelMatComp self = (Game.Comp.ModelMatComp)ToLua.CheckObject<Game.Comp.ModelMatComp>(L, 1);
				Renderer renderer = (Renderer)ToLua.CheckObject<Renderer>(L, 2);
				string key = ToLua.CheckString(L, 3);
				Material mat = (Material)ToLua.CheckObject<Material>(L, 4);
				Game.Comp.MatCtrlData data = self.AddMat(renderer, key, mat, false);
				// The MatCtrlData returned by AddMat goes back to Lua as the single result.
				ToLua.PushObject(L, data);
				return 1;
			}
			else if (count == 5)
			{
				Game.Comp.ModelMatComp self = (Game.Comp.ModelMatComp)ToLua.CheckObject<Game.Comp.ModelMatComp>(L, 1);
				Renderer renderer = (Renderer)ToLua.CheckObject<Renderer>(L, 2);
				string key = ToLua.CheckString(L, 3);
				Material mat = (Material)ToLua.CheckObject<Material>(L, 4);
				// The fifth stack value is checked as a boolean and passed through as giveup.
				bool giveup = LuaDLL.luaL_checkboolean(L, 5);
				Game.Comp.MatCtrlData data = self.AddMat(renderer, key, mat, giveup);
				ToLua.PushObject(L, data);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Game.Comp.ModelMatComp.AddMat");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveMat(IntPtr L)
	{
		try
		{
			// RemoveMat takes exactly a renderer and a key, and CheckString verifies that slot 3
			// holds a string before the call.
			ToLua.CheckArgsCount(L, 3);
			Game.Comp.ModelMatComp self = (Game.Comp.ModelMatComp)ToLua.CheckObject<Game.Comp.ModelMatComp>(L, 1);
			Renderer renderer = (Renderer)ToLua.CheckObject<Renderer>(L, 2);
			string key = ToLua.CheckString(L, 3);
			self.RemoveMat(renderer, key);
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
			Game.Comp.ModelMatComp self = (Game.Comp.ModelMatComp)ToLua.CheckObject<Game.Comp.ModelMatComp>(L, 1);
			self.Removed();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Game.Comp.ModelMatComp self = (Game.Comp.ModelMatComp)ToLua.CheckObject<Game.Comp.ModelMatComp>(L, 1);
			self.ResetData();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GiveUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Game.Comp.ModelMatComp self = (Game.Comp.ModelMatComp)ToLua.CheckObject<Game.Comp.ModelMatComp>(L, 1);
			self.GiveUp();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_originMats(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.ModelMatComp comp = (Game.Comp.ModelMatComp)target;
			Dictionary<Renderer, Material[]> originMats = comp.originMats;
			// The dictionary goes to Lua as one object of its exact generic type, keyed by
			// renderer with a Material array as each value.
			ToLua.PushSealed<Dictionary<Renderer, Material[]>>(L, originMats);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index originMats on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_renderers(IntPtr L)
	{
		object target = null;

		try
		{
			target = ToLua.ToObject(L, 1);
			Game.Comp.ModelMatComp comp = (Game.Comp.ModelMatComp)target;
			Renderer[] renderers = comp.renderers;
			// The cast to Array selects ToLua's array overload, so Lua receives the Renderer[] as
			// a single array object.
			ToLua.Push(L, (Array)renderers);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, target, "attempt to index renderers on a nil value");
		}
	}
}
