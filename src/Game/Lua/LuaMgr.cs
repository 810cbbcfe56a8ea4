/*
 * Owns the Lua state and how scripts are found. The constructor installs CustomLoader, Init binds
 * the C# types and preloads the socket modules, and DoLuaInit starts the state and requires the
 * entry script. CustomLoader maps file names onto resource paths, with an optional variant suffix
 * chosen by abTestIndex. CallFunction lets C# call named Lua functions.
 */
using System;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game.Lua
{
    public class LuaMgr
    {

        private LuaState _luaState;
        /// <summary>
        /// The suffix used for each abTestIndex; index 0 adds nothing, so abTestIndex must stay
        /// within 0 to 2.
        /// </summary>
        public static string[] IDX_2_CODE = new string[] { "", "_b", "_c" };

        public int abTestIndex = 0;

        private const string TAG = "lua_abtest_index";

        public LuaState lua
        {
            get { return _luaState; }
        }

        public LuaMgr()
        {
            _luaState = new LuaState();
            _luaState.LuaSetTop(0);
            _luaState.loader = CustomLoader;
        }

        public void Init()
        {
            abTestIndex = 0;
            GI.Log("lua abTestIndex:" + abTestIndex);
            LuaBinder.Bind(_luaState);
            DelegateFactory.Init();
            OpenLuaSocket();

            Export2Lua.Export(_luaState.Ptr);
        }

        public void DoLuaInit()
        {
            _luaState.Start();
            _luaState.DoString("require 'lua1/LuaInit'", "LuaState.cs");
        }

        public byte[] CustomLoader(string fileName)
        {
            // Example: "lua1/LuaInit" becomes "lua/lua1/LuaInit.lua", or "lua/lua1_b/LuaInit.lua"
            // with abTestIndex 1, while "list" becomes "lua/ToLua/list.lua".
            if (!fileName.EndsWith(".lua"))
            {
                fileName += ".lua";
            }
            if (!fileName.StartsWith("lua"))
            {
                fileName = "lua/ToLua/" + fileName;
            }
            else
            {
                fileName = "lua/" + fileName;
                fileName = this.ReplaceABTest(fileName);
            }
            return GI.resMgr.GetLuaBytes(fileName);
        }

        private string ReplaceABTest(string str)
        {
            if (abTestIndex > 0)
            {
                // Only the first of lua1 or lua2 found is rewritten, and Replace changes every
                // occurrence of it in the path.
                if (str.Contains("lua1"))
                {
                    str = str.Replace("lua1", "lua1" + IDX_2_CODE[abTestIndex]);
                } else if (str.Contains("lua2"))
                {
                    str = str.Replace("lua2", "lua2" + IDX_2_CODE[abTestIndex]);
                }
            }
            return str;
        }

        public void LuaGC()
        {
            _luaState.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
        }

        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaFunction fun = lua.GetFunction(funcName);
            // Returns null when no function of that name exists.
            if (fun != null)
            {
                return fun.LazyCall(args);
            }
            return null;
        }

        protected void OpenLuaSocket()
        {
            LuaConst.openLuaSocket = true;

            _luaState.BeginPreLoad();
            _luaState.RegFunction("socket.core", LuaOpen_Socket_Core);
            _luaState.RegFunction("mime.core", LuaOpen_Mime_Core);
            _luaState.EndPreLoad();
        }

        /// <summary>
        /// Static and marked MonoPInvokeCallback so that native Lua can call it in AOT builds.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int LuaOpen_Socket_Core(IntPtr L)
        {
            return LuaDLL.luaopen_socket_core(L);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int LuaOpen_Mime_Core(IntPtr L)
        {
            return LuaDLL.luaopen_mime_core(L);
        }
    }
}
