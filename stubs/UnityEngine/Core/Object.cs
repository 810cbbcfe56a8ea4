// Stand-in for the Unity engine (UnityEngine.Object and the component model): written from src/'s calls.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject?.transform;
        // Engine-side per-frame step for built-in components (audio, animation, navigation...); the frame loop calls it.
        internal virtual void EngineTick(float dt) { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        public Transform transform { get; internal set; }
    }

    public class Transform : Component
    {
    }

    public class RectTransform : Transform
    {
    }

    public class YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        public float progress { get; set; }
        public event System.Action<AsyncOperation> completed;
        // Marks the operation done and raises completed (stand-in side).
        internal void SetDone() { isDone = true; progress = 1f; completed?.Invoke(this); }
    }

    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
}
