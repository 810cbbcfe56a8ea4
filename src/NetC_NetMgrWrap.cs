/*
 * Exposes NetMgr to Lua through ToLua. Register binds a parameterless New plus stubs for Init,
 * Release, Connect, Close, the two connection queries and Send. Each stub checks the exact
 * argument count, with the manager at index 1, converts the remaining Lua values, and pushes a
 * boolean result where the C# method returns one. Exceptions are returned to Lua as errors.
 */
using System;
using LuaInterface;

public class NetC_NetMgrWrap
{
	public static void Register(LuaState L)
	{
		// Registered with System.Object as its base, so Lua creates instances through New rather
		// than getting them from a component.
		L.BeginClass(typeof(NetC.NetMgr), typeof(System.Object));
		L.RegFunction("Init", Init);
		L.RegFunction("Release", Release);
		L.RegFunction("Connect", Connect);
		L.RegFunction("Close", Close);
		L.RegFunction("IsConnected", IsConnected);
		L.RegFunction("SocketConnected", SocketConnected);
		L.RegFunction("Send", Send);
		L.RegFunction("New", _CreateNetC_NetMgr);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateNetC_NetMgr(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the no-argument form exists; passing any argument raises a Lua error.
			if (count == 0)
			{
				NetC.NetMgr obj = new NetC.NetMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: NetC.NetMgr.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// The single argument is the instance, so Lua calls mgr:Init().
			ToLua.CheckArgsCount(L, 1);
			NetC.NetMgr obj = (NetC.NetMgr)ToLua.CheckObject<NetC.NetMgr>(L, 1);
			obj.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Release(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetC.NetMgr obj = (NetC.NetMgr)ToLua.CheckObject<NetC.NetMgr>(L, 1);
			obj.Release();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Connect(IntPtr L)
	{
		try
		{
			// Takes seven arguments: the instance, host, port, connect timeout, connect and
			// disconnect delegates, and the receive function. The receive function is kept as a
			// raw LuaFunction rather than converted to a delegate.
			ToLua.CheckArgsCount(L, 7);
			NetC.NetMgr obj = (NetC.NetMgr)ToLua.CheckObject<NetC.NetMgr>(L, 1);
			string host = ToLua.CheckString(L, 2);
			// Port and timeout are truncated to int, so 8080.7 becomes 8080.
			int port = (int)LuaDLL.luaL_checknumber(L, 3);
			int connectTimeout = (int)LuaDLL.luaL_checknumber(L, 4);
			NetC.OnConnect onConnect = (NetC.OnConnect)ToLua.CheckDelegate<NetC.OnConnect>(L, 5);
			NetC.OnDisconnect onDisconnect = (NetC.OnDisconnect)ToLua.CheckDelegate<NetC.OnDisconnect>(L, 6);
			LuaFunction luaFun = ToLua.CheckLuaFunction(L, 7);
			obj.Connect(host, port, connectTimeout, onConnect, onDisconnect, luaFun);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetC.NetMgr obj = (NetC.NetMgr)ToLua.CheckObject<NetC.NetMgr>(L, 1);
			// luaL_checkboolean requires an actual Lua boolean here.
			bool forceClose = LuaDLL.luaL_checkboolean(L, 2);
			obj.Close(forceClose);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsConnected(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetC.NetMgr obj = (NetC.NetMgr)ToLua.CheckObject<NetC.NetMgr>(L, 1);
			bool result = obj.IsConnected();
			// Pushes a single boolean, which is false when the manager has no active socket.
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SocketConnected(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetC.NetMgr obj = (NetC.NetMgr)ToLua.CheckObject<NetC.NetMgr>(L, 1);
			bool result = obj.SocketConnected();
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Send(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			NetC.NetMgr obj = (NetC.NetMgr)ToLua.CheckObject<NetC.NetMgr>(L, 1);
			string msgId = ToLua.CheckString(L, 2);
			// The byte array and bufferSize reach NetMgr.Send as separate arguments, unchanged.
			byte[] buffer = ToLua.CheckByteBuffer(L, 3);
			int bufferSize = (int)LuaDLL.luaL_checknumber(L, 4);
			bool result = obj.Send(msgId, buffer, bufferSize);
			// The pushed result is false when there is no active socket; otherwise it is whatever
			// the socket's Send returned.
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
