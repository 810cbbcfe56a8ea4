// Stand-in for the game's update server: serves a folder over HTTP on 127.0.0.1, with byte ranges (206) for resumed downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class UpdateServer : IDisposable
    {
        readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        readonly List<string> m_Requests = new List<string>();

        public UpdateServer(string folder)
        {
            root = Path.GetFullPath(folder);
            m_Listener.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)m_Listener.LocalEndpoint).Port + "/";
            Task.Run(Accept);
        }

        public string root { get; }
        public string url { get; }

        // Each request line as "GET /path?query", followed by " bytes=n-" when it asked for a range.
        public string[] requests
        {
            get { lock (m_Requests) return m_Requests.ToArray(); }
        }

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await m_Listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream s = client.GetStream())
                {
                    var reader = new StreamReader(s, Encoding.ASCII);
                    string[] line = (reader.ReadLine() ?? "").Split(' ');
                    string range = null, h;
                    while (!string.IsNullOrEmpty(h = reader.ReadLine()))
                    {
                        if (h.StartsWith("Range:", StringComparison.OrdinalIgnoreCase))
                        {
                            range = h.Substring(6).Trim();
                        }
                    }
                    if (line.Length < 2)
                    {
                        return;
                    }
                    lock (m_Requests)
                    {
                        m_Requests.Add(line[0] + " " + line[1] + (range != null ? " " + range : ""));
                    }
                    string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(line[1].Split('?')[0]).TrimStart('/')));
                    byte[] body = new byte[0];
                    string status = "404 Not Found", extra = "";
                    if (file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file))
                    {
                        body = File.ReadAllBytes(file);
                        status = "200 OK";
                        if (range != null && range.StartsWith("bytes=") && long.TryParse(range.Substring(6).Split('-')[0], out long from))
                        {
                            extra = from < body.Length ? "Content-Range: bytes " + from + "-" + (body.Length - 1) + "/" + body.Length + "\r\n"
                                : "Content-Range: bytes */" + body.Length + "\r\n";
                            status = from < body.Length ? "206 Partial Content" : "416 Range Not Satisfiable";
                            body = from < body.Length ? body[(int)from..] : new byte[0];
                        }
                    }
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\n" + extra + "Connection: close\r\n\r\n");
                    s.Write(head, 0, head.Length);
                    s.Write(body, 0, body.Length);
                }
            }
            catch (IOException)
            {
            }
        }

        public void Dispose()
        {
            m_Listener.Stop();
        }
    }
}
