/*
 * Exposes Game.Comp.GenMonsterTriggerComp, a MonoBehaviour, to Lua with Init, == and tostring. No
 * New is registered, so scripts act on an instance that already exists. Init has two accepted
 * shapes that differ only in whether the trailing delay is given.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Game_Comp_GenMonsterTriggerCompWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Game.Comp.GenMonsterTriggerComp), typeof(MonoBehaviour), null);
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Five stack values mean self plus four arguments, and 0f stands in for the missing
			// delay. With six values the script's delay is used instead. For example obj:Init(7,
			// 3, v, 2) calls Init(7, 3, v, 2, 0).
			if (count == 5)
			{
				Game.Comp.GenMonsterTriggerComp self = (Game.Comp.GenMonsterTriggerComp)ToLua.CheckObject<Game.Comp.GenMonsterTriggerComp>(L, 1);
				// The int cast truncates toward zero, so a Lua value of 2.9 becomes player 2.
				int playerId = (int)LuaDLL.luaL_checknumber(L, 2);
				float dis = (float)LuaDLL.luaL_checknumber(L, 3);
				Vector3 destination = ToLua.ToVector3(L, 4);
				float speed = (float)LuaDLL.luaL_checknumber(L, 5);
				self.Init(playerId, dis, destination, speed, 0f);
				return 0;
			}
			else if (count == 6)
			{
				Game.Comp.GenMonsterTriggerComp self = (Game.Comp.GenMonsterTriggerComp)ToLua.CheckObject<Game.Comp.GenMonsterTriggerComp>(L, 1);
				int playerId = (int)LuaDLL.luaL_checknumber(L, 2);
				float dis = (float)LuaDLL.luaL_checknumber(L, 3);
				Vector3 destination = ToLua.ToVector3(L, 4);
				float speed = (float)LuaDLL.luaL_checknumber(L, 5);
				float delay = (float)LuaDLL.luaL_checknumber(L, 6);
				self.Init(playerId, dis, destination, speed, delay);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Game.Comp.GenMonsterTriggerComp.Init");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Comparing as UnityEngine.Object uses Unity's overloaded ==, under which a destroyed
			// object compares equal to null.
			bool equal = left == right;
			LuaDLL.lua_pushboolean(L, equal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
