/*
 * Checks the Lua bridge from the Lua side: after Engine.Boot, each test defines a throwaway
 * function through the Lua helper, calls it with C# objects and compares the returned values. Lua
 * numbers come back as doubles. The tests cover which wrapped classes are registered and how the
 * custom loader maps module names to files under the data path and the A/B test folders. They also
 * cover delegates built from Lua functions and how references are released across both garbage
 * collectors.
 */
using System;
using System.IO;
using Game.Comp;
using Game.Lua;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests
{
    public class LuaTests
    {
        /// <summary>
        /// Redefines the global __t on every call, so bodies read their arguments with ... and each
        /// call replaces the previous function.
        /// </summary>
        static object[] Lua(string body, params object[] args)
        {
            GI.luaMgr.lua.DoString("function __t(...) " + body + " end", "test");
            return GI.luaMgr.CallFunction("__t", args);
        }

        [Fact]
        public void LuaStartBindsWrapsRunsLuaInitAndMapsPaths()
        {
            Engine.Boot();
            LuaMgr m = GI.luaMgr;
            string wraps = "NotificationsUtils Performance PostEffectBase PostEffectCmdBuffer UIFloatItem UIMouseDragController "
                + "CustomUI.EUIMessage CustomUI.UIEventListener Game.Comp.EventTriggerListener Game.Comp.FixedSpeedRotateComp "
                + "Game.Comp.Fly2MainroleComp Game.Comp.FollowComponent Game.Comp.GenMonsterTriggerComp Game.Comp.Joystick "
                + "Game.Comp.ModelMatComp Game.Comp.MultiRolesMoveComp Game.ThinkData.ThinkDataMgr Game.UAct.GInputEvtType "
                + "Game.UAct.GInputMgr NetC.HttpUtils NetC.NetMgr NetC.NetMsgInterface SceneBase.SceneObjects.SceneObjectMgr "
                + "ThinkingAnalytics.ThinkingAnalyticsAPI UnityBase.UAct.InputMgr UnityEngine.FontStyle UnityEngine.Events.UnityEvent_string "
                + "UnityEngine.Events.UnityEvent_string_string_UnityEngine_Vector2 UnityEngine.Experimental.Rendering.DefaultFormat";
            // Walks each dotted name through nested tables with rawget, so metatables cannot fake
            // a hit, and returns the names that do not end in a table; an empty string means all
            // are bound.
            object[] missing = Lua(@"local miss = {}
                for name in (...):gmatch('%S+') do
                    local t = _G
                    for part in name:gmatch('[^.]+') do t = type(t) == 'table' and rawget(t, part) or nil end
                    if type(t) ~= 'table' then miss[#miss + 1] = name end
                end
                return table.concat(miss, ' ')", wraps);
            Assert.Equal("", missing[0]);
            // Requiring socket.core fails with a message naming the module, so no loader provides
            // it.
            Assert.Equal(new object[] { false, true }, Lua("local ok, e = pcall(require, 'socket.core') return ok, e:find('socket.core', 1, true) ~= nil"));

            bool ran = false;
            // LuaInit runs only after the lua1 folder is preloaded; two frames let the preload
            // callback fire.
            GI.resMgr.PreLoadFolder("lua/lua1", true, () => { m.DoLuaInit(); ran = true; });
            Engine.Frames(2);
            Assert.True(ran);
            Assert.Equal(new object[] { true, true }, Lua("return LuaInit.started, package.loaded['lua1/LuaInit'] ~= nil"));

            string dir = Engine.TempDir("lua");
            foreach (string f in new[] { "lua/ToLua/list.lua", "lua/lua1_b/LuaInit.lua", "lua/lua2_c/x.lua", "lua/lua2/x.lua" })
            {
                Engine.Write(dir, f, "return '" + f + "'");
            }
            // Points the loader at the temp folder, where each file returns its own path, so the
            // chosen file can be read off the result.
            GI.resMgr.loadCtrl.dataPathBase = dir;
            Assert.Equal("return 'lua/ToLua/list.lua'", System.Text.Encoding.UTF8.GetString(m.CustomLoader("list")));
            // Dots in a module name become slashes, so lua2.x resolves to lua/lua2/x.lua.
            Assert.Equal(new object[] { "lua/lua2/x.lua" }, Lua("return (require 'lua2.x')"));
            m.abTestIndex = 1;
            // With abTestIndex 1 the lua1 module comes from lua1_b; with 2, lua2 comes from
            // lua2_c, and a name found nowhere gives null.
            Assert.Equal(new object[] { "lua/lua1_b/LuaInit.lua" }, Lua("package.loaded['lua1/LuaInit'] = nil return (require 'lua1/LuaInit')"));
            m.abTestIndex = 2;
            Assert.Equal("return 'lua/lua2_c/x.lua'", System.Text.Encoding.UTF8.GetString(m.CustomLoader("lua2/x")));
            Assert.Null(m.CustomLoader("lua1/nosuch"));
            m.abTestIndex = 3;
            // Index 3 makes require fail with an array-bounds message rather than falling back to
            // the plain folder.
            Assert.Contains("outside the bounds", (string)Lua("return select(2, pcall(require, 'lua1.Other'))")[0]);
            Directory.Delete(dir, true);
        }
        [Fact]
        public void LuaCallsWrappedClasses()
        {
            Engine.Boot();
            // The static f2b / b2f round trip through the wrap is NetworkTests.FloatCodecFromLua.
            Assert.Equal(new object[] { 5.0 }, Lua("local m = ... m.rayCastLayerMask = 5 return m.rayCastLayerMask", GI.inputMgr));
            Assert.Equal(5, GI.inputMgr.rayCastLayerMask);

            Assert.Equal(new object[] { true, false }, Lua(@"local E = Game.UAct.GInputEvtType
                return E.IntToEnum(3) == E.MapClick, E.IntToEnum(3) == E.SceneClickUp"));

            // Wrong argument types raise Lua errors with these exact messages, and pcall returns
            // them as strings.
            Assert.Equal(new object[] { false, "invalid arguments to ctor method: NetC.NetMsgInterface.New" },
                Lua("return pcall(NetC.NetMsgInterface.New, 1)"));
            Assert.Equal(new object[] { false, "bad argument #1 (number expected, got string)" },
                Lua("return pcall(NetC.NetMsgInterface.f2b, 'x')"));
        }

        [Fact]
        public void LuaFunctionBecomesDelegate()
        {
            Engine.Boot();
            var cb = (NetC.HttpUtils.HttpTextCallback)Lua("return NetC.HttpUtils.HttpTextCallback(function(a, b, t) got = { a, b, t } end)")[0];
            cb(false, true, "hi");
            Assert.Equal(new object[] { false, true, "hi" }, Lua("return got[1], got[2], got[3]"));

            // With a second argument, that table is passed as self ahead of the delegate's own
            // parameters.
            var withSelf = (NetC.HttpUtils.HttpTextCallback)Lua("obj = {} return NetC.HttpUtils.HttpTextCallback(function(self, a, b, t) self.t = t end, obj)")[0];
            withSelf(true, false, "me");
            Assert.Equal(new object[] { "me" }, Lua("return obj.t"));

            var bad = (NetC.HttpUtils.HttpTextCallback)Lua("return NetC.HttpUtils.HttpTextCallback(function() error('boom') end)")[0];
            // An error inside the Lua function surfaces in C# as a LuaException that carries the
            // Lua message.
            Assert.Contains("boom", Assert.Throws<LuaException>(() => bad(false, false, "")).Message);
        }

        [Fact]
        public void CallFunctionAndLuaGC()
        {
            Engine.Boot();
            LuaMgr m = GI.luaMgr;
            m.lua.DoString("function add(a, b) return a + b, 'sum' end", "test");
            Assert.Equal(new object[] { 5.0, "sum" }, m.CallFunction("add", 2, 3));
            // Calling an undefined global gives null, not an exception.
            Assert.Null(m.CallFunction("nosuch"));

            // Hold keeps the object's only C# reference in its own frame, so after kept = nil and
            // LuaGC only the Lua state could still reach it; both the weak Lua table and the
            // WeakReference must then be empty.
            WeakReference held = Hold();
            Lua("weak = setmetatable({ {} }, { __mode = 'v' }) kept = nil");
            m.LuaGC();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(new object[] { true }, Lua("return weak[1] == nil"));
            Assert.False(held.IsAlive);
        }

        static WeakReference Hold()
        {
            var o = new NetC.NetMsgInterface();
            Lua("kept = ...", o);
            return new WeakReference(o);
        }

        [Fact]
        public void EventTriggerListenerAndModelMatCompFromLua()
        {
            Engine.Boot();
            var go = new GameObject("btn");
            Lua(@"local go = ...
                local l = Game.Comp.EventTriggerListener.Get(go)
                clicks = 0
                onClick = function(g, d) clicks = clicks + 1 sameGo = g == go end
                l.onPointerClick = l.onPointerClick + onClick", go);
            var data = new PointerEventData(null);
            ExecuteEvents.Execute<IPointerClickHandler>(go, data, (h, d) => h.OnPointerClick((PointerEventData)d));
            Assert.Equal(new object[] { 1.0, true }, Lua("return clicks, sameGo"));
            // Removing with - takes the Lua function off the listener's delegate, so the second
            // click leaves clicks at 1.
            Lua("local l = Game.Comp.EventTriggerListener.Get(...) l.onPointerClick = l.onPointerClick - onClick", go);
            ExecuteEvents.Execute<IPointerClickHandler>(go, data, (h, d) => h.OnPointerClick((PointerEventData)d));
            Assert.Equal(new object[] { 1.0 }, Lua("return clicks"));

            var r = go.AddComponent<MeshRenderer>();
            Material origin = r.sharedMaterial, hit = new Material(), frozen = new Material();
            // Materials stack per renderer and key: the flagged frozen one is shown, removing it
            // shows hit again, and removing hit restores the renderer's original material.
            Lua(@"local r, hit, frozen = ...
                comp = Game.Comp.ModelMatComp.New()
                comp:AddMat(r, 'hit', hit)
                comp:AddMat(r, 'frozen', frozen, true)", r, hit, frozen);
            Assert.Same(frozen, r.sharedMaterial);
            Lua("comp:RemoveMat(..., 'frozen')", r);
            Assert.Same(hit, r.sharedMaterial);
            Lua("comp:RemoveMat(..., 'hit')", r);
            Assert.Same(origin, r.sharedMaterial);
        }
    }
}
