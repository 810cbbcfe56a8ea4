/*
 * Sends HTTP GET and POST requests through UnityWebRequest and reports each outcome to a
 * caller-supplied delegate, with separate network-error and HTTP-error flags. Get, Post, PostJson
 * and PostHeader each build a request, set its timeout and start the InternalSend coroutine. That
 * coroutine waits for completion, invokes the text callback and then disposes the request.
 * PostBinary instead hooks the send operation's completed event and hands back raw response bytes.
 * Every entry point returns silently, with no callback, when the url is null or empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine;
using System.Text;

namespace NetC
{
    /// <summary>
    /// Coroutine-based HTTP helpers. Requests run on this component, so it must stay active until
    /// the callbacks fire.
    /// </summary>
    public class HttpUtils : MonoBehaviour
    {
        /// <summary>
        /// Static handle that Lua reads and assigns through the binding's Instance property.
        /// Nothing in this class assigns it, so it stays null until something sets it.
        /// </summary>
        public static HttpUtils Instance;

        /// <summary>
        /// The two flags are read from the request's isNetworkError and isHttpError after it
        /// completes.
        /// </summary>
        public delegate void HttpTextCallback(bool isNetworkdError, bool isHttpError, string text);
        /// <summary>
        /// Carries the same flags as HttpTextCallback, but the payload is the download handler's
        /// raw byte array; only PostBinary uses it.
        /// </summary>
        public delegate void HttpBufferCallback(bool isNetworkdError, bool isHttpError, byte[] buffer);

        /// <summary>
        /// An empty url returns without calling back. Timeout is in seconds; Unity treats 0 as no
        /// timeout.
        /// </summary>
        public void Get(string url, int timeout, HttpTextCallback callback)
        {
            if(string.IsNullOrEmpty(url))
            {
                return;
            }

            UnityWebRequest webRequest = UnityWebRequest.Get(url);
            webRequest.timeout = timeout;
            // The request is handed to InternalSend, which disposes it after the callback, so no
            // reference to it is kept here.
            StartCoroutine(InternalSend(webRequest, callback));
        }

        public void Post(string url, int timeout, string[] body, HttpTextCallback callback)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // body holds alternating keys and values, e.g. {"a","1","b","2"}. Null, empty or
            // odd-length input returns with no callback. A repeated key makes Dictionary.Add
            // throw.
            if (body == null || body.Length == 0 || body.Length % 2 != 0)
            {
                return;
            }


            Dictionary<string, string> post = new Dictionary<string, string>();
            // Trace for {"a","1","b","2"}: i=0 adds a=1, i=2 adds b=2, and at i=4 the test 4 < 3
            // fails and the loop stops.
            for (int i = 0, length = body.Length; i < length - 1; i += 2)
            {
                post.Add(body[i], body[i + 1]);
            }
            // Unity's dictionary overload sends the pairs as an application/x-www-form-urlencoded
            // form body.
            UnityWebRequest webRequest = UnityWebRequest.Post(url, post);
            webRequest.timeout = timeout;
            StartCoroutine(InternalSend(webRequest, callback));
        }

        /// <summary>
        /// The callback gets the body text even on network or HTTP errors, so check the flags
        /// first.
        /// </summary>
        IEnumerator InternalSend(UnityWebRequest webRequest, HttpTextCallback callback)
        {
            // Suspends the coroutine until the request finishes, fails or times out.
            yield return webRequest.SendWebRequest();

            if (callback != null)
            {
                callback(webRequest.isNetworkError, webRequest.isHttpError, webRequest.downloadHandler.text);
            }
            // Disposal comes after the callback so that the callback can still read the download
            // handler. A null callback still reaches this line.
            webRequest.Dispose();
        }

        public void PostJson(string url, int timeout, string jsonStr, HttpTextCallback callback)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // jsonStr must not be null, because Encoding.UTF8.GetBytes throws on null. An empty
            // string sends an empty body.
            byte[] bodyRaw = Encoding.UTF8.GetBytes(jsonStr);
            UnityWebRequest webRequest = new UnityWebRequest(url, "POST");
            webRequest.uploadHandler = new UploadHandlerRaw(bodyRaw);
            // A request built with this constructor has no download handler, so one is attached
            // here for InternalSend to read.
            webRequest.downloadHandler = new DownloadHandlerBuffer();
            // A raw upload handler carries no form content type, so the JSON type is set
            // explicitly.
            webRequest.SetRequestHeader("Content-Type", "application/json");
            webRequest.timeout = timeout;
            StartCoroutine(InternalSend(webRequest, callback));
        }

        /// <summary>
        /// header holds alternating name and value pairs and must not be null. An odd trailing name
        /// is ignored.
        /// </summary>
        public void PostHeader(string url, int timeout, string jsonStr, string[] header, HttpTextCallback callback)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }


            // jsonStr must not be null here either, for the same GetBytes reason as in PostJson.
            byte[] bodyRaw = Encoding.UTF8.GetBytes(jsonStr);
            UnityWebRequest webRequest = new UnityWebRequest(url, "POST");
            webRequest.uploadHandler = new UploadHandlerRaw(bodyRaw);
            webRequest.downloadHandler = new DownloadHandlerBuffer();
            webRequest.SetRequestHeader("Content-Type", "application/json");
            // Pairs are applied in array order after the JSON Content-Type. For example,
            // {"Token","abc"} sets Token to abc, and then i=2 ends the loop.
            for (int i = 0, length = header.Length; i < length - 1; i += 2)
            {
                webRequest.SetRequestHeader(header[i], header[i + 1]);
            }
            webRequest.timeout = timeout;
            StartCoroutine(InternalSend(webRequest, callback));
        }

        /// <summary>
        /// Completion comes from the operation's completed event rather than a coroutine, and the
        /// callback receives raw bytes. callback and header must not be null.
        /// </summary>
        public void PostBinary(string url, int timeout, byte[] raw, string[] header, string contentType, HttpBufferCallback callback)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // This constructor attaches both handlers at once, and the content type travels on the
            // upload handler rather than through a SetRequestHeader call.
            UnityWebRequest webRequest = new UnityWebRequest(url, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(raw) { contentType = contentType });
            for (int i = 0, length = header.Length; i < length - 1; i += 2)
            {
                webRequest.SetRequestHeader(header[i], header[i + 1]);
            }

            webRequest.timeout = timeout;
            // No StartCoroutine is used here. The handler runs once the send operation finishes,
            // whether it succeeded or failed.
            webRequest.SendWebRequest().completed += (operation) =>
            {
                callback(webRequest.isNetworkError, webRequest.isHttpError, webRequest.downloadHandler.data);
                // Disposed only after the callback has read downloadHandler.data.
                webRequest.Dispose();
            };

        }
    }
}
