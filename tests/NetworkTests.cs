/*
 * Exercises the network classes through Lua in a booted game. A raw TCP peer checks NetMgr's
 * length-prefixed framing in both directions, and a local HttpListener echoes what HttpUtils
 * sends. A float codec round trip checks byte order. Lua callbacks write into globals that C#
 * polls with Engine.Until, so every result is read back through functions defined in the chunk.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using LuaInterface;
using NetC;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NetworkTests
    {
        // The program's boot (GameStart.Awake): GI.InstMgrs, GI.Init, StartUpdate; Lua runs in GI.luaMgr's state.
        static LuaState BootLua(string chunk)
        {
            Engine.Boot();
            GI.luaMgr.lua.DoString(chunk);
            return GI.luaMgr.lua;
        }

        /// <summary>
        /// Calls a global Lua function and keeps only its first result, or null when there is none.
        /// </summary>
        static object Call(LuaState L, string fn, params object[] args) => L.GetFunction(fn).LazyCall(args).FirstOrDefault();

        /// <summary>
        /// Callbacks append c&lt;ok&gt;, d&lt;reason&gt; and m&lt;payload in hex&gt; to log, so one
        /// string records the order of connects, disconnects and messages.
        /// </summary>
        const string TcpLua = @"
log = ''
local function hex(b) return (b:gsub('.', function(c) return string.format('%02X', c:byte()) end)) end
function connect(net, port)
    net:Connect('127.0.0.1', port, 5, function(ok) log = log .. 'c' .. tostring(ok) .. ' ' end,
        function(why) log = log .. 'd' .. why .. ' ' end, function(buf) log = log .. 'm' .. hex(buf) .. ' ' end)
end
function send(net) return tostring(net:Send('x', '\1\2', 3)) .. tostring(net:Send('x', '\1\2\3', 3)) end
function sendClose(net) net:Send('x', '\9', 1) net:Close(false) return net:IsConnected() end
function getlog() return log end";

        [Fact]
        public void TcpFramesThroughNetMgrToLua()
        {
            var L = BootLua(TcpLua);
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            string log() => (string)Call(L, "getlog");
            TcpClient Connect()
            {
                string before = log();
                Call(L, "connect", GI.netMgr, port);
                var accept = server.AcceptTcpClientAsync();
                Assert.True(accept.Wait(5000));
                accept.Result.ReceiveTimeout = 5000;
                // Accepting alone is not enough: the connect callback runs on a frame, so this
                // waits for it.
                Engine.Until(() => log() == before + "ctrue ");
                return accept.Result;
            }

            var peer = Connect();
            var stream = peer.GetStream();
            var got = new MemoryStream();
            var copy = stream.CopyToAsync(got);
            // Data shorter than the length is refused without queuing anything.
            Assert.Equal("falsetrue", Call(L, "send", GI.netMgr));
            // Frames carry a 4-byte big-endian length that counts the header; 6 means 2 payload
            // bytes, of which only 0xAA is sent here.
            stream.Write(new byte[] { 0, 0, 0, 6, 0xAA });
            Engine.Frames(5);
            Thread.Sleep(50);
            Engine.Frames(2);
            // After several frames and a pause, the partial frame has still produced no message.
            Assert.Equal("ctrue ", log());
            stream.Write(new byte[] { 0xBB, 0, 0, 0, 4 });
            // 0xBB completes the first frame, and the following 0,0,0,4 is a header-only frame
            // delivered as an empty message.
            Engine.Until(() => log() == "ctrue mAABB m ");
            Assert.Equal(false, Call(L, "sendClose", GI.netMgr));
            Engine.Until(() => copy.IsCompleted);
            // Outgoing frames follow the same rule: 3 payload bytes give length 7 and 1 byte gives
            // 5. The refused send wrote nothing, and Close lets the copy reach end of stream.
            Assert.Equal(new byte[] { 0, 0, 0, 7, 1, 2, 3, 0, 0, 0, 5, 9 }, got.ToArray());

            // A length below the 4-byte header and 0x8005 = 32773 are both rejected: the
            // disconnect callback gets a message with the length, the client disconnects and the
            // peer reads end of stream.
            foreach (var (head, len) in new[] { (new byte[] { 0, 0, 0, 2 }, "2"), (new byte[] { 0, 0, 0x80, 5 }, "32773") })
            {
                string before = log();
                peer = Connect();
                peer.GetStream().Write(head);
                Engine.Until(() => log() != before + "ctrue ");
                Assert.Equal(before + "ctrue d网络出问题了\nMsgError Data " + len + "  0 ", log());
                Assert.False(GI.netMgr.IsConnected());
                Assert.Equal(0, peer.GetStream().Read(new byte[4]));
            }

            server.Stop();
            string last = log();
            Call(L, "connect", GI.netMgr, port);
            Engine.Until(() => log() != last);
            // With the listener stopped, the connect callback gets false.
            Assert.Equal(last + "cfalse ", log());
        }

        [Fact]
        public void HttpRequestsFromLua()
        {
            // Binds port 0 to find a free port, then releases it for the HttpListener prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var ctx = await listener.GetContextAsync();
                    var body = new MemoryStream();
                    ctx.Request.InputStream.CopyTo(body);
                    // Echoes the method, content type, X-Tok header and body in hex, and answers
                    // 404 for /missing, so each callback's text shows what was sent.
                    string text = ctx.Request.HttpMethod + "|" + ctx.Request.ContentType + "|" + ctx.Request.Headers["X-Tok"] + "|" + Convert.ToHexString(body.ToArray());
                    ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                    byte[] b = Encoding.UTF8.GetBytes(text);
                    ctx.Response.OutputStream.Write(b);
                    ctx.Response.Close();
                }
            });
            // LuaInit uses the HttpUtils instance that the game's start made.
            Engine.BootGame(("lua/lua1/LuaInit.lua", @"
out = {}
local function cb(tag) return function(ne, he, text) out[tag] = tostring(ne) .. ' ' .. tostring(he) .. ' ' .. text end end
function run(base)
    local http = NetC.HttpUtils.Instance
    http:Get(base .. 'get', 5, cb('get'))
    http:PostJson(base .. 'json', 5, '{""a"":1}', cb('json'))
    http:Get(base .. 'missing', 5, cb('missing'))
    http:Post(base .. 'form', 5, {'k1', 'v 1', 'k2', 'v2'}, cb('form'))
    http:PostBinary(base .. 'bin', 5, '\0\1\255', {'X-Tok', 't1'}, 'application/x-test', cb('bin'))
end
function get(tag) return out[tag] end"));
            Engine.Frames(3);
            var L = GI.luaMgr.lua;
            Call(L, "run", url);
            string get(string tag) => (string)Call(L, "get", tag);
            Engine.Until(() => get("bin") != null && get("form") != null && get("missing") != null && get("json") != null && get("get") != null);
            // The first callback flag is false for every request; the second is true only for the
            // 404 response, whose body still reaches the callback.
            Assert.Equal("false false GET|||", get("get"));
            Assert.Equal("false false POST|application/json||" + Convert.ToHexString(Encoding.UTF8.GetBytes("{\"a\":1}")), get("json"));
            Assert.Equal("false true GET|||", get("missing"));
            // Post sends the flat key/value list as a url-encoded form, with the space in "v 1"
            // written as %20.
            Assert.Equal("false false POST|application/x-www-form-urlencoded||" + Convert.ToHexString(Encoding.UTF8.GetBytes("k1=v%201&k2=v2")), get("form"));
            Assert.Equal("false false POST|application/x-test|t1|0001FF", get("bin"));
            listener.Stop();
        }

        [Fact]
        public void FloatCodecFromLua()
        {
            var L = BootLua(@"function codec() local b = NetC.NetMsgInterface.f2b(1) return string.format('%02X%02X%02X%02X', b:byte(1, 4)) .. ' ' .. NetC.NetMsgInterface.b2f(b) end");
            // f2b writes 1 as the big-endian IEEE-754 bytes 3F800000, and b2f reads them back as
            // 1.0.
            Assert.Equal("3F800000 1.0", Call(L, "codec"));
        }
    }
}
