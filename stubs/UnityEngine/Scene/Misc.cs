// Stand-in for the Unity engine (Android bridge, immediate-mode GUI, gizmos): written from src/'s calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AndroidJavaCall
    {
        public string kind;
        public string method;
        public object[] args;
    }

    // Records every call in AndroidJavaObject.calls and answers default values (null for a Java object); answer, if set, may
    // supply a result, and a null answer stays null.
    public class AndroidJavaObject : System.IDisposable
    {
        public static readonly List<AndroidJavaCall> calls = new List<AndroidJavaCall>();
        public static System.Func<AndroidJavaCall, object> answer;

        internal AndroidJavaObject() { }

        public AndroidJavaObject(string className, params object[] args)
        {
            Record("new", "<init>", args);
        }

        public void Call(string methodName, params object[] args) => Record("call", methodName, args);
        public T Call<T>(string methodName, params object[] args) => Result<T>(Record("call", methodName, args));
        public void CallStatic(string methodName, params object[] args) => Record("static", methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(Record("static", methodName, args));
        public T GetStatic<T>(string fieldName) => Result<T>(Record("get", fieldName, new object[0]));
        public void Dispose() { }

        private AndroidJavaCall Record(string kind, string method, object[] args)
        {
            var call = new AndroidJavaCall { kind = kind, method = method, args = args ?? new object[0] };
            calls.Add(call);
            return call;
        }

        private static T Result<T>(AndroidJavaCall call)
        {
            return answer?.Invoke(call) is T t ? t : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// className is ignored and no call is recorded, unlike AndroidJavaObject's constructor,
        /// while Unity binds the named Java class here.
        /// </summary>
        public AndroidJavaClass(string className)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public static class GUILayout
    {
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        /// <summary>
        /// Button never reports a click, and Toggle and HorizontalSlider give back the value they
        /// were handed, since no input reaches these controls.
        /// </summary>
        public static bool Button(string text) => false;
        public static bool Toggle(bool value, string text) => value;
        public static float HorizontalSlider(float value, float leftValue, float rightValue) => value;
        public static void Space(float pixels) { }
        public static void Label(string text) { }
    }
}
