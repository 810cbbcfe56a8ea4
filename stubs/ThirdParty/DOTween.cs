// Stand-in for DOTween (DG.Tweening): a small tween runner stepped by the engine frame loop, written from src/'s calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly DOGetter<T1> getter;
        private readonly DOSetter<T1> setter;
        private readonly Func<T1, T2, float, T1> lerp;
        private readonly T2 endValue;
        private T1 startValue;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, T1> lerp)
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
    public sealed class DOTweenComponent : MonoBehaviour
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
        Unset,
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
        internal bool autoKill = true;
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

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new TweenerCore<int, int, NoOptions>(getter, setter, endValue, duration,
                (s, e, t) => (int)Math.Round(s + (e - s) * (double)t, MidpointRounding.AwayFromZero)));
        }

        public static TweenerCore<float, float, NoOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float, float, NoOptions>(getter, setter, endValue, duration, LerpFloat));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        // Kills every live tween without completing it; returns how many were killed.
        public static int KillAll(bool complete = false)
        {
            int n = s_Tweens.Count;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (complete)
                {
                    t.Advance(float.MaxValue);
                }
                t.killed = true;
            }
            s_Tweens.Clear();
            return n;
        }

        internal static float LerpFloat(float s, float e, float t)
        {
            return t >= 1f ? e : s + (e - s) * t;
        }

        internal static T Add<T>(T tween) where T : Tween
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
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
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
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new TweenerCore<float, float, NoOptions>(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = snapping ? (float)Math.Round(y) : y;
                target.localPosition = p;
            }, endValue, duration, DOTween.LerpFloat));
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            endValue = Math.Clamp(endValue, 0f, 1f);
            return DOTween.Add(new TweenerCore<float, float, NoOptions>(() => target.fillAmount, v => target.fillAmount = v,
                endValue, duration, DOTween.LerpFloat));
        }
    }
}
