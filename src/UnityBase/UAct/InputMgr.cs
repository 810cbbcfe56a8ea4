// The project's own framework (UnityBase input).
using System.Collections.Generic;
using UnityBase.Event;
using UnityBase.Timer;
using UnityEngine;

namespace UnityBase.UAct
{
    /// <summary>
    /// Raw event ids that the input sources report (each right button id is its left one + 1).
    /// </summary>
    public static class MouseType
    {
        public const int MouseDownLeftBtn = 101;
        public const int MouseDownRightBtn = 102;
        public const int MouseUpLeftBtn = 103;
        public const int MouseUpRightBtn = 104;
    }

    /// <summary>
    /// Event ids for clicks on the scene; the values match Game.UAct.GInputEvtType.
    /// </summary>
    public static class ActType
    {
        public const int Down = 1;
        public const int Up = 2;
        public const int ClickGround = 3;
        public const int ClickSceneObj = 4;
        public const int ClickUnknow = 5;
    }

    /// <summary>
    /// Layers that scene clicks tell apart (Game.Util.GameLayer holds the same values).
    /// </summary>
    public static class GLayer
    {
        public const int Ground = 8;
        public const int SceneObj = 11;
    }

    /// <summary>
    /// Something polled once a frame that reports what it sees through InputMgr.EventClick.
    /// </summary>
    public interface IClickSource
    {
        void Poll(InputMgr mgr);
    }

    /// <summary>
    /// Left and right mouse buttons (0 and 1), reported on press and release with the pointer
    /// position as value.
    /// </summary>
    public class MouseInput : IClickSource
    {
        public void Poll(InputMgr mgr)
        {
            for (int i = 0; i < 2; i++)
            {
                if (Input.GetMouseButtonDown(i))
                {
                    mgr.EventClick(this, MouseType.MouseDownLeftBtn + i, mgr.mousePosition);
                }
                if (Input.GetMouseButtonUp(i))
                {
                    mgr.EventClick(this, MouseType.MouseUpLeftBtn + i, mgr.mousePosition);
                }
            }
        }
    }

    /// <summary>
    /// The back key (Escape; Android's back button).
    /// </summary>
    public class KeyInput : IClickSource
    {
        public const int BackKeyDown = 201;

        public void Poll(InputMgr mgr)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                mgr.EventClick(this, BackKeyDown, null);
            }
        }
    }

    /// <summary>
    /// Polls its input sources every frame (from Init on) and sends what they report as events
    /// of m_clickEvt, to which On and Off add and remove listeners.
    /// </summary>
    public class InputMgr
    {
        private const int UpdatePriority = 100000;
        public KeyInput keyInput;
        protected EvtCtrl m_clickEvt = new EvtCtrl();
        private List<IClickSource> m_sources = new List<IClickSource>();

        public Vector3 mousePosition
        {
            get { return Input.mousePosition; }
        }

        public virtual void Init()
        {
            m_sources.Clear();
            UB.timerMgr.DoFrameLoop(1, OnUpdate, null, 0, true, false, UpdatePriority);
        }

        public T AddInputSource<T>() where T : IClickSource, new()
        {
            T source = new T();
            m_sources.Add(source);
            return source;
        }

        public void On(int id, EvtCallback func, object attachParam = null)
        {
            m_clickEvt.On(id, func, attachParam);
        }

        public void Off(int id, EvtCallback func)
        {
            m_clickEvt.Off(id, func);
        }

        public virtual void EventClick(IClickSource source, int typeNum, object value = null)
        {
            m_clickEvt.Event(typeNum, value);
        }

        private void OnUpdate(object args, TimerHandler timer)
        {
            for (int i = 0; i < m_sources.Count; i++)
            {
                m_sources[i].Poll(this);
            }
        }
    }
}
