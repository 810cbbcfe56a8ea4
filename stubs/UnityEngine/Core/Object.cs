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
}
