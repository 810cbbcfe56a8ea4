// Stand-in for the Unity engine's legacy WWW (over the UnityWebRequest stand-in): written from src/'s calls.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private readonly UnityWebRequest m_Request;

        public WWW(string url)
        {
            m_Request = UnityWebRequest.Get(url);
            m_Request.SendWebRequest();
        }

        public bool isDone { get { return m_Request.isDone; } }
        public override bool keepWaiting { get { return !isDone; } }
        public byte[] bytes { get { return m_Request.isDone ? m_Request.downloadHandler.data ?? new byte[0] : new byte[0]; } }
        public string text { get { return m_Request.isDone ? m_Request.downloadHandler.text ?? "" : ""; } }
    }
}
