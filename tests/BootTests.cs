/*
 * Drives the whole start sequence against a real temporary folder and a local update server. Each
 * test lays out the shipped player files with BootScene.Install and uses Put to place the files
 * the server should offer under its root. It then creates the boot scene and steps engine frames
 * until Lua's LuaInit has loaded or another condition holds. Assertions read the data folder, the
 * first-start panel's labels and the server's recorded request lines, so they depend on exact
 * request text such as query strings and Range headers. The constructor and Dispose both clear
 * static engine state, because that state outlives a test object.
 */
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // Each test starts the program as the start program does (BootScene: player files, update server, boot scene).
    public class BootTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test object, so runs do not share player or server files.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before any test changes it, so Dispose can put the engine's data path back.
        /// </summary>
        readonly string dataPath = EngineSettings.dataPath;
        readonly UpdateServer server;

        public BootTests()
        {
            Engine.Reset();
            ResetStatics();
            // Loom.Initialize makes its object once a run; an earlier test's Loom went with that test's objects.
            new GameObject("Loom").AddComponent<Loom>();
            // Install lays out the player files under root before the server starts serving
            // root/server; every Put writes below server.root.
            BootScene.Install(root);
            server = BootScene.Serve(Path.Combine(root, "server"));
        }

        public void Dispose()
        {
            server.Dispose();
            Environment.SetEnvironmentVariable("GAME_WEB_URL", null);
            EngineSettings.platform = RuntimePlatform.LinuxPlayer;
            EngineSettings.dataPath = dataPath;
            Engine.Reset();
            ResetStatics();
            // An IOException while deleting is swallowed, so a folder still in use is left behind
            // rather than failing the test.
            try
            {
                Directory.Delete(root, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Managers, the part-package flags and the recorded Android calls are static; without this
        /// a test would see the previous test's state.
        /// </summary>
        static void ResetStatics()
        {
            Engine.ClearManagers();
            GameConst.PartPackageIsDone = GameConst.PartPackageNetError = false;
            AndroidJavaObject.calls.Clear();
        }

        /// <summary>
        /// Player data folder that the boot fills; Shipped points at the copy inside the game's
        /// StreamingAssets.
        /// </summary>
        string Data(string rel) => Path.Combine(root, "1.clientData", rel);
        string Shipped(string rel) => Path.Combine(root, "Game", "Game_Data", "StreamingAssets", rel);
        static string Md5(byte[] b) => Convert.ToHexStringLower(MD5.HashData(b));
        /// <summary>
        /// Builds one files.txt line as path|md5|UTF-8 byte count; for "return 1\n" the count is 9.
        /// </summary>
        static string Entry(string rel, string text) => rel + "|" + Md5(Encoding.UTF8.GetBytes(text)) + "|" + Encoding.UTF8.GetByteCount(text);
        static string Label(string name) => PrgCtrl.g1stUi.transform.Find(name).GetComponent<Text>().text;

        void Put(string rel, byte[] bytes)
        {
            string path = Path.Combine(server.root, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        void Put(string rel, string text) => Put(rel, Encoding.UTF8.GetBytes(text));

        /// <summary>
        /// Polling predicate: before the Lua state exists, or while LuaInit is not loaded, DoString
        /// throws and the method answers false instead of propagating.
        /// </summary>
        static bool LuaInitRan()
        {
            try
            {
                GI.luaMgr.lua.DoString("assert(package.loaded['lua1/LuaInit'])");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Shipped list without its Main.lua entry plus the given lines, so a test can offer a
        /// changed Main.lua without a duplicate entry.
        /// </summary>
        string ServerList(params string[] extra)
        {
            var lines = File.ReadAllLines(Shipped("files.txt")).Where(l => !l.StartsWith("lua/lua2/Main.lua|")).ToList();
            lines.AddRange(extra);
            return string.Join("\n", lines) + "\n";
        }

        [Fact]
        public void BootFromEmptyDataFolder()
        {
            string list = File.ReadAllText(Shipped("files.txt"));
            Put("update_all/files.txt", list);
            BootScene.Create();
            // One frame is enough to show the panel under the tips root, with a label made of
            // platform and version.
            Engine.Frames(1);
            GameObject panel = PrgCtrl.g1stUi;
            Assert.True(panel.activeSelf);
            Assert.Same(UIRoot.Instance.tipsRoot, panel.transform.parent);
            Assert.Equal("LinuxPlayer_1.0.0", Label("lblVersion"));
            Engine.Until(LuaInitRan);
            Assert.False(panel.activeSelf);
            // With server and shipped lists equal, the data folder is filled by extraction alone,
            // and the only update_all request is for the list, with a numeric v query.
            Assert.Equal(list, File.ReadAllText(Data("files.txt")));
            foreach (string line in list.Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                string rel = line.Split('|')[0];
                Assert.Equal(File.ReadAllBytes(Shipped(rel)), File.ReadAllBytes(Data(rel)));
            }
            Assert.Matches(@"^GET /update_all/files\.txt\?v=\d+$", Assert.Single(server.requests, r => r.Contains("/update_all/")));
        }

        [Fact]
        public void HotUpdateDownloadsChangedAndNewFiles()
        {
            string changed = "-- changed\nreturn {}\n", added = "return 1\n";
            string list = ServerList(Entry("lua/lua2/Main.lua", changed), Entry("lua/lua2/New.lua", added));
            Put("update_all/files.txt", list);
            Put("update_all/lua/lua2/Main.lua", changed);
            Put("update_all/lua/lua2/New.lua", added);
            var shown = new HashSet<string>();
            BootScene.Create();
            // The second delegate runs on every polling step and collects each message the panel
            // showed along the way.
            Engine.Until(LuaInitRan, () => shown.Add(Label("lblMsg")));
            // Each file is requested with its listed md5 as v, and there are exactly three update
            // requests: the list and the two differing files, so unchanged entries are not
            // fetched.
            Assert.Contains("GET /update_all/lua/lua2/Main.lua?v=" + Md5(Encoding.UTF8.GetBytes(changed)), server.requests);
            Assert.Contains("GET /update_all/lua/lua2/New.lua?v=" + Md5(Encoding.UTF8.GetBytes(added)), server.requests);
            Assert.Equal(3, server.requests.Count(r => r.Contains("/update_all/")));
            Assert.Equal(changed, File.ReadAllText(Data("lua/lua2/Main.lua")));
            Assert.Equal(added, File.ReadAllText(Data("lua/lua2/New.lua")));
            Assert.Equal(list, File.ReadAllText(Data("files.txt")));
            // The progress text is shown formatted with 0.0 for both values.
            Assert.Contains(string.Format(GameInit.m_UpdateTxt, 0d.ToString("0.0"), 0d.ToString("0.0")), shown);
        }

        [Fact]
        public void MissingUpdateFileFailsTheUpdateAndStartsTheGame()
        {
            Put("update_all/files.txt", ServerList("lua/lua2/Missing.lua|abc|10"));
            BootScene.Create();
            Engine.Until(LuaInitRan);
            // The listed hash is sent as v even though the server has no such file.
            Assert.Contains("GET /update_all/lua/lua2/Missing.lua?v=abc", server.requests);
            Assert.Equal(GameInit.m_UpdateFailTxt, Label("lblMsg"));
            // A failed update still lets Lua start, and the data folder keeps the shipped list
            // instead of the server's.
            Assert.Equal(File.ReadAllText(Shipped("files.txt")), File.ReadAllText(Data("files.txt")));
        }

        [Fact]
        public void PartPackageResumesUnzipsAndRaisesEvents()
        {
            Put("update_all/files.txt", File.ReadAllText(Shipped("files.txt")));
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (string name in new[] { "partresources/x.bin", "partresources/sub/y.txt" })
                {
                    using var w = new StreamWriter(zip.CreateEntry(name).Open());
                    w.Write(name);
                }
            }
            // Both entries sit under partresources/, so the later checks can show that extraction
            // drops that prefix.
            byte[] bytes = ms.ToArray();
            Put("part_1.0.0/res_1.zip", bytes);
            Put("part_1.0.0/zipfiles.txt", "res_1.zip|" + Md5(bytes) + "|" + bytes.Length + "\n");
            Directory.CreateDirectory(Data(""));
            // The first 100 bytes already on disk make the download resume with a Range starting
            // at byte 100.
            File.WriteAllBytes(Data("res_1.zip"), bytes[..100]);
            var events = new ConcurrentQueue<int>();
            BootScene.Create();
            // Handlers can only be registered once the event manager exists, which happens some
            // frames after Create.
            Engine.Until(() => GI.evtMgr != null);
            foreach (GameDefine.GameEvent e in new[] { GameDefine.GameEvent.AsyncDownload, GameDefine.GameEvent.PartPackageFinished })
            {
                GI.evtMgr.On((int)e, (v, a) => events.Enqueue((int)e));
            }
            Engine.Until(() => events.Count == 2);
            // Both events arrive in order, AsyncDownload's value before PartPackageFinished's.
            Assert.Equal(new[] { 12, 13 }, events);
            Assert.Contains("GET /part_1.0.0/res_1.zip bytes=100-", server.requests);
            Assert.Equal("partresources/x.bin", File.ReadAllText(Data("x.bin")));
            Assert.Equal("partresources/sub/y.txt", File.ReadAllText(Data("sub/y.txt")));
            Assert.Equal(1, PlayerPrefs.GetInt("PartPackage"));
            // Entries land in the data folder without the partresources level, with nested folders
            // kept; the PartPackage preference is 1 and no partresources folder remains.
            Assert.False(Directory.Exists(Data("partresources")));
        }

        [Fact]
        public void NewerApkDownloadsAndInstalls()
        {
            EngineSettings.platform = RuntimePlatform.Android;
            // The first line is the offered version, higher than the installed player's 1.0.0; the
            // second line is the package URL.
            Put("apk/Version.txt", "9.9.9\n" + server.url + "g.apk\n");
            Put("g.apk", "apk");
            var activity = new AndroidJavaObject("activity");
            // Only currentActivity gets an object; every other Java call answers null and is just
            // recorded.
            AndroidJavaObject.answer = c => c.method == "currentActivity" ? activity : null;
            BootScene.Create();
            Engine.Until(() => AndroidJavaObject.calls.Any(c => c.method == "InstallAPK"));
            string path = GameInit.m_DataPath + "g.apk";
            Assert.Equal(new object[] { path }, AndroidJavaObject.calls.Single(c => c.method == "InstallAPK").args);
            Assert.Equal("apk", File.ReadAllText(path));
            // The package is saved under the data path, handed to InstallAPK and marked by a
            // preference named after the file; the version check is the boot's first request.
            Assert.Equal(1, PlayerPrefs.GetInt("g.apk"));
            Assert.Matches(@"^GET //apk/Version\.txt\?v=\d+$", server.requests[0]);
        }

        // With the data folder already filled (the APK itself can't be opened here), both go on through extraction to the update.
        [Theory]
        [InlineData("1.0.0\n")]
        [InlineData(null)]
        public void ApkCheckWithoutNewerVersionGoesOnToExtraction(string version)
        {
            EngineSettings.platform = RuntimePlatform.Android;
            if (version != null)
            {
                Put("apk/Version.txt", version);
            }
            string list = File.ReadAllText(Shipped("files.txt"));
            Put("update_all/files.txt", list);
            foreach (string line in list.Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                string rel = line.Split('|')[0];
                Directory.CreateDirectory(Path.GetDirectoryName(Data(rel)));
                File.Copy(Shipped(rel), Data(rel));
            }
            File.Copy(Shipped("files.txt"), Data("files.txt"));
            BootScene.Create();
            Engine.Until(LuaInitRan);
            // Request 0 is the version check in both cases, including when Version.txt is absent,
            // so the file list is request 1.
            Assert.Matches(@"^GET /update_all/files\.txt", server.requests[1]);
            Assert.DoesNotContain(AndroidJavaObject.calls, c => c.method == "InstallAPK");
        }

        [Fact]
        public void HttpRequestResumesFromPartialFile()
        {
            // 10000 bytes cycling through 0..255, so a resumed chunk placed at the wrong offset
            // would change the file.
            byte[] body = Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray();
            Put("f.bin", body);
            Put("empty.bin", new byte[0]);
            string file = Path.Combine(root, "f.bin"), empty = Path.Combine(root, "empty.bin");
            // With 4000 bytes present the request asks for bytes=4000-, and the note still reports
            // the full size of 10000 and a percent of 1.
            File.WriteAllBytes(file, body[..4000]);
            var note = Download(server.url + "f.bin", file);
            Assert.Equal((10000L, 1f), (note.size, note.percent));
            Assert.Equal(body, File.ReadAllBytes(file));
            Assert.Contains("GET /f.bin bytes=4000-", server.requests);
            // A zero-length body must still complete and leave an empty file.
            Download(server.url + "empty.bin", empty);
            Assert.Empty(File.ReadAllBytes(empty));
        }

        /// <summary>
        /// Waits up to 10 seconds for the completion or the error callback and ignores progress;
        /// TrySet keeps a second callback from throwing.
        /// </summary>
        static NotiData Download(string url, string path)
        {
            var done = new TaskCompletionSource<NotiData>();
            new HttpRequest(url, path, new NotiData(path, null), n => done.TrySetResult(n), (n, size) => { }, e => done.TrySetException(e)).StartDownloadAsyn();
            Assert.True(done.Task.Wait(10000));
            return done.Task.Result;
        }
    }
}
