// Stand-in for the Unity engine (legacy Animation, Animator): written from src/'s calls. States advance in EngineTick.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

    // A handle that counts as null once the engine side is gone (for an AnimationState: removed from its Animation).
    public class TrackedReference
    {
        internal virtual bool IsAlive => true;

        public static bool operator ==(TrackedReference x, TrackedReference y)
        {
            bool xNull = (object)x == null || !x.IsAlive, yNull = (object)y == null || !y.IsAlive;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(TrackedReference x, TrackedReference y) => !(x == y);
        public static implicit operator bool(TrackedReference r) => r != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class AnimationClip : Object
    {
        // Settable here so tests and placeholders can give a clip its length.
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState : TrackedReference
    {
        internal Animation owner;
        internal bool isQueuedClone;
        internal bool waiting;
        internal AnimationClip clip;
        internal string name;

        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        internal float length => clip != null ? clip.length : 0f;

        internal override bool IsAlive => owner != null && owner.HasState(this);
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public AnimationCullingType cullingType { get; set; }

        public bool isPlaying => m_states.Exists(s => s.enabled);

        public AnimationState this[string name] => m_states.Find(s => !s.isQueuedClone && s.name == name);

        internal bool HasState(AnimationState s) => m_states.Contains(s) && this != null;

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return (object)s != null ? s.clip : null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_states.RemoveAll(s => !s.isQueuedClone && s.name == newName);
            m_states.Add(new AnimationState { owner = this, clip = clip, name = newName, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
        }

        public void RemoveClip(AnimationClip clip)
        {
            m_states.RemoveAll(s => s.clip == clip);
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return (object)s != null && s.enabled;
        }

        // Plays the default clip.
        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            AnimationState s = m_states.Find(x => !x.isQueuedClone && x.clip == clip);
            return (object)s != null && Start(s);
        }

        // Stops the others; a state already playing goes on without rewinding.
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            return (object)s != null && Start(s);
        }

        // The fade is taken as instant: the others stop at once.
        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            AnimationState s = this[animation];
            if ((object)s != null)
            {
                Start(s);
            }
        }

        // Plays a copy of the state: at once (PlayNow) or once the other states have finished.
        public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers)
        {
            AnimationState s = this[animation];
            if ((object)s == null)
            {
                return null;
            }
            var copy = new AnimationState
            {
                owner = this, clip = s.clip, name = s.name + " - Queued Clone", wrapMode = s.wrapMode, speed = s.speed,
                isQueuedClone = true, waiting = true,
            };
            m_states.Add(copy);
            if (queue == QueueMode.PlayNow)
            {
                Start(copy);
            }
            return copy;
        }

        public void Stop()
        {
            m_states.RemoveAll(s => s.isQueuedClone);
            foreach (var s in m_states)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public IEnumerator GetEnumerator() => new List<AnimationState>(m_states).GetEnumerator();

        private bool Start(AnimationState state)
        {
            foreach (var s in m_states.ToArray())
            {
                if (!ReferenceEquals(s, state) && s.enabled)
                {
                    Finish(s);
                }
            }
            state.waiting = false;
            state.enabled = true;
            return true;
        }

        private void Finish(AnimationState s)
        {
            s.enabled = false;
            s.time = 0f;
            if (s.isQueuedClone)
            {
                m_states.Remove(s);
            }
        }

        internal override void EngineTick(float dt)
        {
            if (!enabled)
            {
                return;
            }
            foreach (var s in m_states.ToArray())
            {
                if (!s.enabled)
                {
                    continue;
                }
                s.time += dt * s.speed;
                float len = s.length;
                if (s.wrapMode == WrapMode.Loop)
                {
                    if (len > 0f)
                    {
                        s.time = ((s.time % len) + len) % len;
                    }
                }
                else if (s.wrapMode == WrapMode.ClampForever)
                {
                    // Holds the end frame and goes on playing.
                    s.time = Mathf.Clamp(s.time, 0f, len);
                }
                else if ((s.speed >= 0f && s.time >= len) || (s.speed < 0f && s.time <= 0f))
                {
                    Finish(s);
                }
            }
            if (!isPlaying)
            {
                AnimationState next = m_states.Find(s => s.waiting);
                if ((object)next != null)
                {
                    Start(next);
                }
            }
        }
    }

    public class Animator : Behaviour
    {
        // The last state asked for by Play, with its layer, and how many Play calls there were.
        public string lastPlayedState { get; private set; }
        public int lastPlayedLayer { get; private set; }
        public float lookAtWeight { get; private set; }
        public Vector3 lookAtPosition { get; private set; }
        public int playCount { get; private set; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            // The call is only counted and recorded, and normalizedTime is ignored, so no state
            // changes, while Unity switches the state on the layer.
            playCount++;
            lastPlayedState = stateName;
            lastPlayedLayer = layer;
        }

        public void SetLookAtWeight(float weight, float bodyWeight = 0f, float headWeight = 1f, float eyesWeight = 0f, float clampWeight = 0.5f)
        {
            // Only the overall weight is kept. bodyWeight, headWeight, eyesWeight and clampWeight
            // are dropped, whereas Unity applies them to the look-at.
            lookAtWeight = weight;
        }

        public void SetLookAtPosition(Vector3 lookAtPosition)
        {
            this.lookAtPosition = lookAtPosition;
        }

        // The IK pass: scripts on the same object get OnAnimatorIK(layer 0) each frame.
        internal override void EngineTick(float dt)
        {
            // Every enabled script gets OnAnimatorIK with layer 0 on each tick, with no controller
            // involved, while Unity calls it once for each layer that has the IK pass set.
            foreach (var mb in gameObject.GetComponents<MonoBehaviour>())
            {
                if (mb.enabled)
                {
                    EngineLoop.Send(mb, "OnAnimatorIK", 0);
                }
            }
        }
    }
}
