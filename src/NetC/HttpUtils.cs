using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace NetC
{

    public class HttpUtils : MonoBehaviour
    {

        //\u5355\u4f8b
        public static HttpUtils Instance;



        //\u5916\u90e8\u8c03\u7528\u53c2\u6570\uff0c\u53ea\u662f\u5ba1\u6838\u4e00\u4e0b\u53c2\u6570\u662f\u5426\u6b63\u786e
        public delegate void HttpTextCallback(float progress, bool isDone, uint statu, string error, string text);
        public delegate void HttpBufferCallback(float progress, bool isDone, uint statu, string error, byte[] buffer);


        public void Get(string url, int timeout, HttpTextCallback callback)
        {
            StartCoroutine(_Get(url, timeout, callback));
        }
        public void Post(string url, int timeout, string[] headerItems, HttpTextCallback callback)
        {
            StartCoroutine(_Post(url, timeout, headerItems, callback));
        }
        public void PostJson(string url, int timeout, string jsonString, HttpTextCallback callback)
        {
            StartCoroutine(_PostJson(url, timeout, jsonString, callback));
        }
        public void PostHeader(string url, int timeout, string text, string[] headerItems, HttpTextCallback callback)
        {
            StartCoroutine(_PostHeader(url, timeout, text, headerItems, callback));
        }
        public void PostBinary(string url, int timeout, byte[] buffer, string[] headerItems, string text, HttpBufferCallback callback)
        {
            StartCoroutine(_PostBinary(url, timeout, buffer, headerItems, text, callback));
        }

        IEnumerator _Get(string url, int timeout, HttpTextCallback callback)
        {
            UnityWebRequest unityWebRequest = UnityWebRequest.Get(url);
            yield return StartCoroutine(_Process(timeout, unityWebRequest, callback));
        }
        IEnumerator _Post(string url, int timeout, string[] headerItems, HttpTextCallback callback)
        {
            UnityWebRequest unityWebRequest = UnityWebRequest.PostWwwForm(url, headerItems[0]);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(headerItems[1]);
            unityWebRequest.uploadHandler = new UploadHandlerRaw(bytes);
            yield return StartCoroutine(_Process(timeout, unityWebRequest, callback));
        }
        IEnumerator _PostJson(string url, int timeout, string jsonString, HttpTextCallback callback)
        {
            UnityWebRequest unityWebRequest = new UnityWebRequest(new Uri(url), UnityWebRequest.kHttpVerbPOST);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(jsonString);
            unityWebRequest.uploadHandler = new UploadHandlerRaw(bytes);
            unityWebRequest.downloadHandler = new DownloadHandlerBuffer();
            unityWebRequest.SetRequestHeader("Content-Type", "application/json");
            yield return StartCoroutine(_Process(timeout, unityWebRequest, callback));
        }
        IEnumerator _PostHeader(string url, int timeout, string text, string[] headerItems, HttpTextCallback callback)
        {
            UnityWebRequest unityWebRequest = new UnityWebRequest(url, "POST");
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
            unityWebRequest.uploadHandler = new UploadHandlerRaw(bytes);
            unityWebRequest.downloadHandler = new DownloadHandlerBuffer();
            unityWebRequest.SetRequestHeader("Content-Type", "application/octet-stream");
            yield return StartCoroutine(_Process(timeout, unityWebRequest, callback));
        }
        IEnumerator _PostBinary(string url, int timeout, byte[] binary, string[] headerItems, string text, HttpBufferCallback callback)
        {
            UnityWebRequest unityWebRequest = new UnityWebRequest(new Uri(url), UnityWebRequest.kHttpVerbPOST);
            unityWebRequest.uploadHandler = new UploadHandlerRaw(binary);
            unityWebRequest.downloadHandler = new DownloadHandlerBuffer();
            unityWebRequest.SetRequestHeader("Content-Type", text);
            yield return StartCoroutine(_Process(timeout, unityWebRequest, callback));
        }
        IEnumerator _Process(int timeout, UnityWebRequest unityWebRequest, HttpTextCallback callback)
        {
            yield return unityWebRequest.SendWebRequest();
            bool isDone = false;
            while (true)
            {
                if (unityWebRequest.isDone)
                {
                    isDone = true;
                    //\u6d4b\u8bd5\u8d85\u65f6
                    yield return new WaitForSeconds(timeout / 1000.0f);
                    break;
                }
                else if (unityWebRequest.isNetworkError)
                {
                    Debug.LogWarning(unityWebRequest.error);
                    break;
                }
                yield return null;
            }
            float progress = unityWebRequest.downloadProgress;
            bool isDoneA = isDone;
            uint statu = (uint)unityWebRequest.responseCode;
            string error = unityWebRequest.error;
            string text = isDone ? unityWebRequest.downloadHandler.text : "";
            callback(progress, isDoneA, statu, error, text);
        }
        IEnumerator _Process(int timeout, UnityWebRequest unityWebRequest, HttpBufferCallback callback)
        {
            yield return unityWebRequest.SendWebRequest();
            bool isDone = false;
            while (true)
            {
                if (unityWebRequest.isDone)
                {
                    isDone = true;
                    //\u6d4b\u8bd5\u8d85\u65f6
                    yield return new WaitForSeconds(timeout / 1000.0f);
                    break;
                }
                else if (unityWebRequest.isNetworkError)
                {
                    Debug.LogWarning(unityWebRequest.error);
                    break;
                }
                yield return null;
            }
            float progress = unityWebRequest.downloadProgress;
            bool isDoneA = isDone;
            uint statu = (uint)unityWebRequest.responseCode;
            string error = unityWebRequest.error;
            byte[] buffer = isDone ? unityWebRequest.downloadHandler.data : null;
            callback(progress, isDoneA, statu, error, buffer);
        }
    }
}
