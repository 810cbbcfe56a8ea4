// The project's own framework (UnityBase timers).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityBase.Timer
{
    /// <summary>
    /// One registered timer; it is also the key that the Do* methods return.
    /// </summary>
    public class TimerHandler
    {
        public OnTimerEvent method;
        public object args;
        public bool byFrame;
        public bool once;
        public int frequence;
        public float delay;
        public int priority;
        public bool removed;
        internal int frames;
    }

    /// <summary>
    /// Two lists, update and late update, each run once per frame from higher to lower priority
    /// (equal priorities in the order added). A list is run over a copy, so callbacks may add or
    /// clear timers; a timer cleared during the run is skipped, and one added starts next frame.
    /// With cover, a timer replaces the timers of its list that have the same method. Delays count
    /// scaled time: callers only ever pass ignoreTimeScale = false.
    /// </summary>
    public class TimerMgr
    {
        public int scenePriority = 0;
        public int sceneLatePriority = 0;

        private List<TimerHandler> m_update = new List<TimerHandler>();
        private List<TimerHandler> m_late = new List<TimerHandler>();
        private List<TimerHandler> m_run = new List<TimerHandler>();
        private GameObject m_driver;

        /// <summary>
        /// Hooks the manager into the engine's frame loop through a hidden, persistent object.
        /// </summary>
        public void StartUpdate()
        {
            if (m_driver != null)
            {
                return;
            }
            m_driver = new GameObject("UBTimer");
            UnityEngine.Object.DontDestroyOnLoad(m_driver);
            m_driver.AddComponent<TimerDriver>().mgr = this;
        }

        /// <summary>
        /// Calls method every frequence frames (1 = every frame), after delay seconds.
        /// </summary>
        public object DoFrameLoop(float frequence, OnTimerEvent method, object args = null, float delay = 0, bool cover = true, bool ignoreTimeScale = false, int priority = 0)
        {
            return Add(m_update, method, args, true, false, frequence, delay, cover, priority);
        }

        public object DoLateFrameLoop(float frequence, OnTimerEvent method, object args, float delay, bool cover, bool ignoreTimeScale, int priority)
        {
            return Add(m_late, method, args, true, false, frequence, delay, cover, priority);
        }

        /// <summary>
        /// Calls method once, delay seconds from now; it is cleared before it is called.
        /// </summary>
        public object DoOnce(float delay, OnTimerEvent method, object args = null)
        {
            return Add(m_update, method, args, false, true, 0, delay, true, 0);
        }

        /// <summary>
        /// Calls method once on the next frame (after delay seconds, if any).
        /// </summary>
        public object DoFrameNext(OnTimerEvent method, object args, float delay, bool cover, bool ignoreTimeScale, int priority)
        {
            return Add(m_update, method, args, true, true, 1, delay, cover, priority);
        }

        public void ClearUpdateTimer(object key)
        {
            Remove(m_update, key as TimerHandler);
        }

        public void ClearUpdateTimer(OnTimerEvent method)
        {
            Remove(m_update, method);
        }

        public void ClearLateTimer(object key)
        {
            Remove(m_late, key as TimerHandler);
        }

        public void ClearLateTimer(OnTimerEvent method)
        {
            Remove(m_late, method);
        }

        private TimerHandler Add(List<TimerHandler> list, OnTimerEvent method, object args, bool byFrame, bool once, float frequence, float delay, bool cover, int priority)
        {
            if (cover)
            {
                Remove(list, method);
            }
            TimerHandler t = new TimerHandler
            {
                method = method, args = args, byFrame = byFrame, once = once,
                frequence = Math.Max(1, (int)Math.Round(frequence)), delay = delay, priority = priority
            };
            int i = list.Count;
            while (i > 0 && list[i - 1].priority < priority)
            {
                i--;
            }
            list.Insert(i, t);
            return t;
        }

        private void Remove(List<TimerHandler> list, TimerHandler t)
        {
            if (t != null && list.Remove(t))
            {
                t.removed = true;
            }
        }

        private void Remove(List<TimerHandler> list, OnTimerEvent method)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].method == method)
                {
                    list[i].removed = true;
                    list.RemoveAt(i);
                }
            }
        }

        internal void Run(bool late, float dt)
        {
            List<TimerHandler> list = late ? m_late : m_update;
            m_run.Clear();
            m_run.AddRange(list);
            for (int i = 0; i < m_run.Count; i++)
            {
                TimerHandler t = m_run[i];
                if (t.removed)
                {
                    continue;
                }
                if (t.delay > 0)
                {
                    t.delay -= dt;
                    if (t.delay > 0)
                    {
                        continue;
                    }
                }
                if (t.byFrame && ++t.frames < t.frequence)
                {
                    continue;
                }
                t.frames = 0;
                if (t.once)
                {
                    Remove(list, t);
                }
                try
                {
                    t.method(t.args, t);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            m_run.Clear();
        }
    }

    /// <summary>
    /// Drives a TimerMgr from the engine's Update and LateUpdate.
    /// </summary>
    public class TimerDriver : MonoBehaviour
    {
        internal TimerMgr mgr;

        void Update()
        {
            mgr.Run(false, Time.deltaTime);
        }

        void LateUpdate()
        {
            mgr.Run(true, Time.deltaTime);
        }
    }
}
