// The project's own framework (UnityBase events).
using System.Collections.Generic;

namespace UnityBase.Event
{
    public delegate void EvtCallback(object value, object attachParam);

    public delegate object EvtCallbackReturn(object value, object attachParam);

    /// <summary>
    /// One listener: the callback gets the event value and the attachParam given to On.
    /// </summary>
    public class EvtData
    {
        public EvtCallback callback;
        public object attachParam;
        public bool once;
        public bool removed;
    }

    /// <summary>
    /// Listeners by event id. Event runs over a copy, so listeners may turn themselves or others
    /// off; one turned off before its turn is not called, one added starts with the next event.
    /// Registering the same callback twice for an id only updates its attachParam and once.
    /// </summary>
    public class EvtCtrl
    {
        private Dictionary<int, List<EvtData>> m_evts = new Dictionary<int, List<EvtData>>();
        internal EvtMgr m_owner;

        public void On(int id, EvtCallback func, object attachParam = null, bool once = false)
        {
            if (func == null)
            {
                return;
            }
            List<EvtData> list;
            if (!m_evts.TryGetValue(id, out list))
            {
                list = new List<EvtData>();
                m_evts[id] = list;
            }
            EvtData data = list.Find(d => d.callback == func);
            if (data == null)
            {
                data = new EvtData { callback = func };
                list.Add(data);
            }
            data.attachParam = attachParam;
            data.once = once;
        }

        public void Off(int id, EvtCallback func)
        {
            List<EvtData> list;
            if (!m_evts.TryGetValue(id, out list))
            {
                return;
            }
            EvtData data = list.Find(d => d.callback == func);
            if (data != null)
            {
                data.removed = true;
                list.Remove(data);
            }
        }

        public void Event(int id, object value)
        {
            List<EvtData> list;
            if (!m_evts.TryGetValue(id, out list) || list.Count == 0)
            {
                return;
            }
            EvtData[] datas = list.ToArray();
            for (int i = 0; i < datas.Length; i++)
            {
                EvtData data = datas[i];
                if (data.removed)
                {
                    continue;
                }
                if (data.once)
                {
                    data.removed = true;
                    list.Remove(data);
                }
                data.callback(value, data.attachParam);
            }
        }

        /// <summary>
        /// Drops every listener; a controller from EvtMgr.GetFreeEvtCtrl goes back to its pool.
        /// </summary>
        public void Dispose()
        {
            foreach (List<EvtData> list in m_evts.Values)
            {
                list.ForEach(d => d.removed = true);
            }
            m_evts.Clear();
            if (m_owner != null)
            {
                EvtMgr owner = m_owner;
                m_owner = null;
                owner.Recycle(this);
            }
        }
    }

    /// <summary>
    /// The global event channel, and the pool of controllers handed to scene objects.
    /// </summary>
    public class EvtMgr
    {
        private EvtCtrl m_ctrl = new EvtCtrl();
        private Stack<EvtCtrl> m_free = new Stack<EvtCtrl>();

        public void On(int id, EvtCallback func, object attachParam = null)
        {
            m_ctrl.On(id, func, attachParam);
        }

        public void Event(int id, object value)
        {
            m_ctrl.Event(id, value);
        }

        public EvtCtrl GetFreeEvtCtrl()
        {
            EvtCtrl ctrl = m_free.Count > 0 ? m_free.Pop() : new EvtCtrl();
            ctrl.m_owner = this;
            return ctrl;
        }

        internal void Recycle(EvtCtrl ctrl)
        {
            m_free.Push(ctrl);
        }
    }
}
