/*
 * Boots the game through Engine.BootGame with in-memory files, then checks startup, app lifecycle
 * events, world input, resource tables and timers. Each test passes its files as (path, content)
 * pairs and advances frames so the managers start. It then talks to them through GI, the UB
 * aliases or the Lua state. Input is observed from Lua, which registers listeners on inputMgr the
 * way game scripts do.
 */
using System.Collections.Generic;
using System.IO;
using SceneBase.SceneObjects;
using UnityBase.Res;
using UnityBase.Timer;
using UnityBase.UAct;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests
{
    public class UnityBaseTests
    {
        [Fact]
        public void GameStartRunsManagersAndLuaInit()
        {
            // LuaInit requires 'lua2/x', which resolves to lua/lua2/x.lua, so Booted returns that
            // module's value, x2.
            Engine.BootGame(("lua/ToLua/list.lua", "return {}"), ("lua/lua1/LuaInit.lua", "local x = require('lua2/x') function Booted() return x end"),
                ("lua/lua2/x.lua", "return 'x2'"));
            Engine.Frames(5);
            Assert.All(new object[] { GI.timerMgr, GI.evtMgr, GI.resMgr, GI.httpMgr, GI.inputMgr, GI.util, GI.objPool, GI.soMgr, GI.sceneMgr,
                GI.netMgr, GI.soundMgr, GI.platformMgr, GI.luaMgr, GI.adMgr }, Assert.NotNull);
            // The UB accessors return the same instances as GI, not separate ones.
            Assert.Same(GI.resMgr, UB.resMgr);
            Assert.Same(GI.inputMgr, UB.inputMgr);
            Assert.Same(GI.util, UB.ubUtil);
            Assert.Equal("x2", GI.luaMgr.CallFunction("Booted")[0]);
        }

        [Fact]
        public void AppLifecycleRaisesEvents4To6()
        {
            Engine.BootGame();
            var got = new List<string>();
            foreach (int id in new[] { 4, 5, 6 })
            {
                // Each id is passed back as the parameter, so every entry reads id:value; quit
                // carries no value, which gives "6:".
                GI.evtMgr.On(id, (v, p) => got.Add(p + ":" + v), id);
            }
            // Pause true goes to id 4, focus false to id 5 and quit to id 6, in call order.
            EngineLoop.Broadcast("OnApplicationPause", true);
            EngineLoop.Broadcast("OnApplicationFocus", false);
            EngineLoop.Broadcast("OnApplicationQuit");
            Assert.Equal(new[] { "4:True", "5:False", "6:" }, got);
        }

        [Fact]
        public void WorldClickRaisesActTypesAndRaycastClicks()
        {
            Engine.BootGame();
            // The camera at y 10, turned 90 degrees about x, looks straight down; with mask -1
            // every layer is hit, so the click ray meets the ground's top face at y 0.5.
            Engine.MainCamera(new Vector3(0, 10, 0)).transform.rotation = Quaternion.Euler(90, 0, 0);
            var ground = new GameObject("ground");
            ground.layer = 8;
            ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            GI.inputMgr.rayCastLayerMask = -1;
            // Lua listens as the game does, through inputMgr:On with the GInputEvtType ids (and the raw 101, 103 and back key 201).
            GI.luaMgr.lua.DoString(@"local E = Game.UAct.GInputEvtType
                local ids = { 101, 103, 201, E.SceneClickDown:ToInt(), E.SceneClickUp:ToInt(), E.MapClick:ToInt(), E.SceneObjClick:ToInt(), E.SceneOtherClick:ToInt() }
                got = {}
                local function rec(v, id)
                    got[#got + 1] = string.format('%d=', id) .. (type(v) == 'table' and string.format('%.1f %.1f %.1f', v.x, v.y, v.z) or type(v) == 'number' and v or type(v))
                end
                function Listen(mgr, on) for _, id in ipairs(ids) do if on then mgr:On(id, rec, id) else mgr:Off(id, rec) end end end
                function Take() local s = table.concat(got, ',') got = {} return s end", "test");
            GI.luaMgr.CallFunction("Listen", GI.inputMgr, true);
            Input.mousePosition = new Vector3(360, 640, 0);
            string Click()
            {
                Engine.Click();
                return (string)GI.luaMgr.CallFunction("Take")[0];
            }
            // The press gives raw 101, then id 1 with the mouse position and id 3 with the hit
            // point (0, 0.5, 0); the release gives raw 103, then id 2.
            Assert.Equal("101=360.0 640.0 0.0,1=360.0 640.0 0.0,3=0.0 0.5 0.0,103=360.0 640.0 0.0,2=360.0 640.0 0.0", Click());

            var so = GI.soMgr.GetFreeObj<SceneObject>();
            so.id = 7;
            so.renderObject.layer = 11;
            so.renderObject.transform.position = new Vector3(0, 2, 0);
            so.renderObject.AddComponent<BoxCollider>();
            GI.soMgr.AddObjToList(so);
            var other = new GameObject("wall");
            other.transform.position = new Vector3(0, 4, 0);
            other.AddComponent<BoxCollider>();
            // The wall at y 4 is nearer the camera than the scene object at y 2, so it is hit and
            // id 5 gets a userdata; once the wall is inactive, id 4 gets the scene object's id 7.
            Assert.Contains("5=userdata", Click());
            other.SetActive(false);
            Assert.Contains("4=7", Click());

            // The mouse, then a touch, over the UI gets only the raw event.
            new GameObject("es").AddComponent<EventSystem>().pointerOverUI = true;
            Assert.Equal("101=360.0 640.0 0.0,103=360.0 640.0 0.0", Click());
            Input.SetTouches(new Touch { fingerId = 0 });
            Assert.Equal("101=360.0 640.0 0.0,103=360.0 640.0 0.0", Click());
            // Escape raises 201 with no value within two frames.
            Input.SetKey(KeyCode.Escape, true);
            Engine.Frames(2);
            Assert.Equal("201=nil", GI.luaMgr.CallFunction("Take")[0]);

            // Off with the same function removes every listener, so the next click records
            // nothing.
            GI.luaMgr.CallFunction("Listen", GI.inputMgr, false);
            Assert.Equal("", Click());
        }

        [Fact]
        public void ResourceTablesOfGResMgr()
        {
            // Each bundle line is followed by the tab-indented asset paths it holds, and a CRLF
            // ending is accepted; uidepends lists dependency|owner pairs; bundle files list an
            // asset name and type per line.
            Engine.BootGame(("abcontains.txt", "ui/b1\n\tui/icon/a.png\n\tui/p/Main.prefab\nsound/s1\r\n\tsound/x.wav\n"),
                ("uidepends.txt", "ui/atlas1|ui/main\nui/atlas2|ui/main\nbad\n"),
                ("ui/b1", "a\tSprite\nMain\tGameObject\n"), ("sound/s1", "x\tAudioClip\n"), ("lua/ToLua/list.lua", "return 1"));
            Engine.Frames(3);
            var res = GI.resMgr;
            res.SetAbContains(res.PreLoad<ResData>("abcontains.txt"));
            res.SetUIDepends(res.PreLoad<ResData>("uidepends.txt"));
            var node = res.GetAbAssetNode("ui/icon/a.png");
            Assert.Equal(("ui/b1", "a"), (node.bundleUrl, node.assetName));
            Assert.Equal("sound/s1", res.GetAbUrl("sound/x.wav"));
            // Dependencies come back in file order; a bundle with none gives null, not an empty
            // array.
            Assert.Equal(new[] { "ui/atlas1", "ui/atlas2" }, res.GetDepends(res.GetResData("ui/main")));
            Assert.Null(res.GetDepends(res.GetResData("ui/other")));

            Assert.Equal("a", Assert.IsType<Sprite>(res.LoadSync("ui/icon/a.png")).name);
            Assert.IsType<AudioClip>(res.LoadSync("sound/x.wav"));
            Assert.Equal("Main", Assert.IsType<GameObject>(res.LoadSync("ui/p/Main.prefab")).name);
            // GameStart preloaded the Lua folders, so their files are served from memory once gone from disk.
            Directory.Delete(EngineSettings.streamingAssetsPath, true);
            Assert.Equal("return 1", System.Text.Encoding.UTF8.GetString(res.GetLuaBytes("lua/ToLua/list.lua")));
        }

        [Fact]
        public void ResourceErrorPathsUnknownIdAndMissingFile()
        {
            Engine.BootGame(("abcontains.txt", "ui/gone\n\tui/icon/b.png\n"));
            Engine.Frames(2);
            // Collects the errors logged during the test; errors[0] is the first one.
            using var errors = new Engine.Logs();
            var res = GI.resMgr;
            res.SetAbContains(res.PreLoad<ResData>("abcontains.txt"));
            Assert.Null(res.GetAbUrl("ui/zz.png"));
            Assert.Contains("ui/zz.png", errors[0]);
            Assert.Null(res.LoadSync("ui/zz.png"));
            // ui/gone is listed but has no file, so loading an asset from it returns null and
            // leaves the bundle Failed.
            Assert.Null(res.LoadSync("ui/icon/b.png"));
            Assert.Equal(ResState.Failed, res.GetResData("ui/gone").state);
            Assert.Null(res.GetLuaBytes("lua/ToLua/none.lua"));
        }

        [Fact]
        public void TimersAsCallersUseThem()
        {
            Engine.BootGame();
            var got = new List<string>();
            OnTimerEvent every2 = (a, t) => got.Add("2@" + Time.frameCount);
            OnTimerEvent every1 = (a, t) => got.Add("1@" + Time.frameCount);
            // Frames are 0.2 s each. every1 fires on frames 1 and 2 before its key clears it, and
            // every2 on frames 2 and 4 before its delegate clears it. The 0.5 s once fires on
            // frame 3, the first frame where 3 × 0.2 ≥ 0.5. On frame 2, every2 runs before every1,
            // in registration order.
            GI.timerMgr.DoFrameLoop(2, every2);
            object key = GI.timerMgr.DoFrameLoop(1, every1);
            GI.timerMgr.DoOnce(0.5f, (a, t) => got.Add("once@" + Time.frameCount));
            Engine.Frames(2, 0.2f);
            GI.timerMgr.ClearUpdateTimer(key);
            Engine.Frames(2, 0.2f);
            GI.timerMgr.ClearUpdateTimer(every2);
            Engine.Frames(4, 0.2f);
            Assert.Equal(new[] { "1@1", "2@2", "1@2", "once@3", "2@4" }, got);
        }
    }
}
