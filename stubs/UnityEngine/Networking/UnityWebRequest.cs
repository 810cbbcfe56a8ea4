// Stand-in for the Unity engine's UnityWebRequest (real requests over HttpClient): written from src/'s calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler
    {
        private volatile byte[] m_Data;

        public byte[] data { get { return m_Data; } }
        public string text { get { byte[] d = m_Data; return d == null ? null : Encoding.UTF8.GetString(d); } }
        internal void SetData(byte[] d) { m_Data = d; }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UnityWebRequest
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        private static readonly HttpClient s_client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();
        private volatile bool m_Done, m_NetworkError;
        private volatile string m_Error;
        private volatile int m_ResponseCode;

        public string method { get; }
        public string url { get; }
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
            : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string url)
        {
            return new UnityWebRequest(url, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Post(string url, Dictionary<string, string> formFields)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in formFields)
            {
                if (sb.Length > 0)
                {
                    sb.Append('&');
                }
                sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value ?? ""));
            }
            UploadHandler up = new UploadHandlerRaw(Encoding.UTF8.GetBytes(sb.ToString())) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(url, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }

        public void SetRequestHeader(string name, string value)
        {
            // Any header name is accepted here, including null or empty, while Unity throws an
            // ArgumentException for a null or empty name.
            m_Headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            m_Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        private string GetRequestHeader(string name)
        {
            foreach (KeyValuePair<string, string> h in m_Headers)
            {
                if (string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return h.Value;
                }
            }
            return null;
        }

        // The HTTP work frees its own resources when it ends, so there is nothing more to free.
        public void Dispose() { }

        public bool isDone { get { return m_Done; } }
        public bool isNetworkError { get { return m_NetworkError; } }
        public bool isHttpError { get { return !m_NetworkError && m_ResponseCode >= 400; } }
        public string error { get { return m_Error; } }

        public AsyncOperation SendWebRequest()
        {
            // Every call starts a fresh request in this stub, while Unity throws an
            // InvalidOperationException when a request that was already sent is sent again.
            var op = new AsyncOperation();
            var cts = new CancellationTokenSource();
            if (timeout > 0)
            {
                cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            }
            // The operation completes on the frame loop's thread, as in Unity.
            Task.Run(() => RunAsync(cts.Token)).ContinueWith(_ =>
            {
                m_Done = true;
                EngineLoop.RunNextFrame(op.SetDone);
            });
            return op;
        }

        private async Task RunAsync(CancellationToken ct)
        {
            try
            {
                Uri u = new Uri(url, UriKind.Absolute);
                if (u.IsFile)
                {
                    byte[] bytes = await File.ReadAllBytesAsync(u.LocalPath, ct);
                    downloadHandler?.SetData(bytes);
                    m_ResponseCode = 200;
                    return;
                }
                using (HttpRequestMessage msg = BuildMessage(u))
                using (HttpResponseMessage resp = await s_client.SendAsync(msg, ct))
                {
                    downloadHandler?.SetData(await resp.Content.ReadAsByteArrayAsync(ct));
                    int code = (int)resp.StatusCode;
                    m_ResponseCode = code;
                    if (code >= 400)
                    {
                        m_Error = "HTTP/" + resp.Version.ToString(2) + " " + code + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_NetworkError = true;
                m_Error = ErrorText(e);
            }
        }

        private HttpRequestMessage BuildMessage(Uri u)
        {
            HttpRequestMessage msg = new HttpRequestMessage(new HttpMethod(method), u);
            if (uploadHandler != null && uploadHandler.data != null)
            {
                msg.Content = new ByteArrayContent(uploadHandler.data);
                string ct = GetRequestHeader("Content-Type") ?? uploadHandler.contentType ?? "application/octet-stream";
                msg.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
            }
            foreach (KeyValuePair<string, string> h in m_Headers)
            {
                if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value) && msg.Content != null)
                {
                    msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            }
            return msg;
        }

        private static string ErrorText(Exception e)
        {
            if (e is OperationCanceledException)
            {
                return "Request timeout";
            }
            if (e is UriFormatException)
            {
                return "Cannot parse the URL";
            }
            if (e is FileNotFoundException || e is DirectoryNotFoundException)
            {
                return "Cannot connect to destination host";
            }
            SocketException se = e.InnerException as SocketException;
            if (se != null && (se.SocketErrorCode == SocketError.HostNotFound || se.SocketErrorCode == SocketError.TryAgain || se.SocketErrorCode == SocketError.NoData))
            {
                return "Cannot resolve destination host";
            }
            return e is HttpRequestException ? "Cannot connect to destination host" : e.Message;
        }
    }
}
