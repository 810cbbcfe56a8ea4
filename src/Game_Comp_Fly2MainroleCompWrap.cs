/*
 * Binds Game.Comp.Fly2MainroleComp for Lua scripts, registering it under the Component base with a
 * no-argument New plus Added, Removed and Start. Each of the last three callbacks requires exactly
 * one stack value, the receiver. It casts that value, calls the member and returns 0 results. Any
 * exception becomes a Lua error raised in the calling script.
 */
using System;
using LuaInterface;

public class Game_Comp_Fly2MainroleCompWrap
{
	public static void Register(LuaState L)
	{
		// The base is Component rather than a frame component, and no Update entry is registered
		// for this type.
		L.BeginClass(typeof(Game.Comp.Fly2MainroleComp), typeof(SceneBase.Components.Component), null);
		L.RegFunction("Added", new LuaCSFunction(Added));
		L.RegFunction("Removed", new LuaCSFunction(Removed));
		L.RegFunction("Start", new LuaCSFunction(Start));
		L.RegFunction("New", new LuaCSFunction(_CreateGame_Comp_Fly2MainroleComp));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGame_Comp_Fly2MainroleComp(IntPtr L)
	{
		try
		{
			// Passing any argument to New makes the stack non-empty and routes to the throw below.
			if (LuaDLL.lua_gettop(L) == 0)
			{
				Game.Comp.Fly2MainroleComp comp = new Game.Comp.Fly2MainroleComp();
				ToLua.PushObject(L, comp);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Game.Comp.Fly2MainroleComp.New");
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
			Game.Comp.Fly2MainroleComp self = (Game.Comp.Fly2MainroleComp)ToLua.CheckObject<Game.Comp.Fly2MainroleComp>(L, 1);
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
			Game.Comp.Fly2MainroleComp self = (Game.Comp.Fly2MainroleComp)ToLua.CheckObject<Game.Comp.Fly2MainroleComp>(L, 1);
			self.Removed();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Game.Comp.Fly2MainroleComp self = (Game.Comp.Fly2MainroleComp)ToLua.CheckObject<Game.Comp.Fly2MainroleComp>(L, 1);
			self.Start();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
