// Stand-in for DOTween (DG.Tweening): a small tween runner stepped by the engine frame loop, written from src/'s calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly T endValue;
        private T startValue;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Begin()
        {
            startValue = getter();
        }

        internal override void Apply(float t)
        {
            setter(lerp(startValue, endValue, t));
        }
    }

    // Hidden host whose Update steps every live tween.
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease
    {
        Linear,
        OutQuad,
        OutQuart
    }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool killed;
        internal bool unscaled;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        internal virtual void Begin() { }
        internal virtual void Apply(float t) { }

        // Advances by dt; returns the time left over once complete, or -1 while still running.
        internal virtual float Advance(float dt)
        {
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += dt;
            bool done = elapsed >= duration;
            Apply(done ? 1f : DOTween.Evaluate(ease, elapsed / duration));
            onUpdate?.Invoke();
            if (!done)
            {
                return -1f;
            }
            onComplete?.Invoke();
            return elapsed - duration;
        }
    }

    public abstract class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> tweens = new List<Tween>();
        private int current;

        /// <summary>
        /// A sequence never reads its own ease here, so SetEase on it changes nothing and its
        /// children just run one after another; in DOTween, an ease set on a sequence shapes its
        /// whole timeline.
        /// </summary>
        internal override float Advance(float dt)
        {
            float left = dt;
            while (current < tweens.Count)
            {
                left = tweens[current].Advance(left);
                if (left < 0f)
                {
                    onUpdate?.Invoke();
                    return -1f;
                }
                current++;
            }
            onUpdate?.Invoke();
            onComplete?.Invoke();
            return Math.Max(left, 0f);
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();
        private static GameObject s_Host;

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new TweenerCore<int>(getter, setter, endValue, duration,
                (s, e, t) => (int)Math.Round(s + (e - s) * (double)t, MidpointRounding.AwayFromZero)));
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float>(getter, setter, endValue, duration, (s, e, t) => t >= 1f ? e : s + (e - s) * t));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        private static T Add<T>(T tween) where T : Tween
        {
            if (s_Host == null)
            {
                // First use, or the host was destroyed (engine reset): tweens of the old host are dropped.
                s_Tweens.Clear();
                s_Host = new GameObject("[DOTween]");
                s_Host.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(s_Host);
            }
            s_Tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            s_Tweens.Remove(tween);
        }

        internal static void Step(float dt, float unscaledDt)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.killed && t.Advance(t.unscaled ? unscaledDt : dt) >= 0f)
                {
                    t.killed = true;
                }
            }
            s_Tweens.RemoveAll(t => t.killed);
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutQuart:
                    return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
                default:
                    return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        // src only asks for the default: a tween is dropped once complete.
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            // The argument is ignored here, unlike DOTween, where passing false keeps a completed
            // tween alive so it can be restarted.
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.Remove(t);
            s.tweens.Add(t);
            return s;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.To(() => target.fillAmount, v => target.fillAmount = v, Math.Clamp(endValue, 0f, 1f), duration);
        }
    }
}
