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
    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        private volatile byte[] m_Data;

        public byte[] data { get { return m_Data; } }
        public string text { get { byte[] d = m_Data; return d == null ? null : Encoding.UTF8.GetString(d); } }
        internal void SetData(byte[] d) { m_Data = d; }
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbDELETE = "DELETE";

        private static readonly HttpClient s_client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();
        private CancellationTokenSource m_Cts;
        private UnityWebRequestAsyncOperation m_Op;
        private volatile bool m_Done, m_NetworkError, m_Aborted;
        private volatile string m_Error;
        private long m_ResponseCode;
        private long m_Received, m_Length = -1;

        public string method { get; set; }
        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.AbsoluteUri; } }
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(Uri uri) : this() { this.uri = uri; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(Uri uri, string method) { this.uri = uri; this.method = method; }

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

        public static UnityWebRequest PostWwwForm(string url, string form)
        {
            UnityWebRequest r = new UnityWebRequest(url, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (!string.IsNullOrEmpty(form))
            {
                r.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(form)) { contentType = "application/x-www-form-urlencoded" };
            }
            return r;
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
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Cannot set a request header with a null or empty name");
            }
            m_Headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            m_Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public string GetRequestHeader(string name)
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

        public bool isDone { get { return m_Done; } }
        public bool isNetworkError { get { return m_NetworkError; } }
        public bool isHttpError { get { return !m_NetworkError && Interlocked.Read(ref m_ResponseCode) >= 400; } }
        public string error { get { return m_Error; } }
        public long responseCode { get { return Interlocked.Read(ref m_ResponseCode); } }

        public float downloadProgress
        {
            get
            {
                if (m_Done)
                {
                    return 1f;
                }
                long len = Interlocked.Read(ref m_Length);
                return len > 0 ? Math.Min(1f, (float)Interlocked.Read(ref m_Received) / len) : 0f;
            }
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Op != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be changed");
            }
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cts = new CancellationTokenSource();
            if (timeout > 0)
            {
                m_Cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            }
            SynchronizationContext ctx = SynchronizationContext.Current;
            Task.Run(() => RunAsync(m_Cts.Token)).ContinueWith(_ =>
            {
                m_Done = true;
                Thread.MemoryBarrier();
                if (ctx != null)
                {
                    ctx.Post(s => m_Op.SetDone(), null);
                }
                else
                {
                    m_Op.SetDone();
                }
            });
            return m_Op;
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
                    Interlocked.Exchange(ref m_ResponseCode, 200);
                    return;
                }
                using (HttpRequestMessage msg = BuildMessage(u))
                using (HttpResponseMessage resp = await s_client.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, ct))
                {
                    Interlocked.Exchange(ref m_Length, resp.Content.Headers.ContentLength ?? -1);
                    using (Stream s = await resp.Content.ReadAsStreamAsync(ct))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] buf = new byte[65536];
                        int n;
                        while ((n = await s.ReadAsync(buf, 0, buf.Length, ct)) > 0)
                        {
                            ms.Write(buf, 0, n);
                            Interlocked.Add(ref m_Received, n);
                        }
                        downloadHandler?.SetData(ms.ToArray());
                    }
                    int code = (int)resp.StatusCode;
                    Interlocked.Exchange(ref m_ResponseCode, code);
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
            HttpRequestMessage msg = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), u);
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

        private string ErrorText(Exception e)
        {
            if (e is OperationCanceledException)
            {
                return m_Aborted ? "Request aborted" : "Request timeout";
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

        public void Abort()
        {
            m_Aborted = true;
            m_Cts?.Cancel();
        }

        public void Dispose()
        {
            if (m_Cts != null && !m_Done)
            {
                Abort();
            }
        }
    }
}
