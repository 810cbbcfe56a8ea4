// Per-frame scene component, and the base it shares with the late-frame one.
using UnityBase.Timer;

namespace SceneBase.Components
{
    /// <summary>
    /// Calls Update every frameRate frames at priority while added to an object; the subclass
    /// picks the scene manager's update or late-update list.
    /// </summary>
    public abstract class TickComponent : Component
    {
        public int priority;
        public int frameRate = 1;
        private object m_UpdateKey;

        protected abstract object Register(OnTimerEvent method);

        protected abstract void UnRegister(object key);

        public override void Added()
        {
            base.Added();
            ClearKey();
            m_UpdateKey = Register(OnFrame);
        }

        public override void Removed()
        {
            ClearKey();
            base.Removed();
        }

        public virtual void Update()
        {
        }

        private void OnFrame(object args, TimerHandler timer)
        {
            Update();
        }

        private void ClearKey()
        {
            if (m_UpdateKey != null)
            {
                UnRegister(m_UpdateKey);
                m_UpdateKey = null;
            }
        }

        public override void ResetData()
        {
            ClearKey();
            base.ResetData();
        }

        public override void GiveUp()
        {
            ClearKey();
            base.GiveUp();
        }
    }

    public class FrameComponent : TickComponent
    {
        protected override object Register(OnTimerEvent method)
        {
            return GI.soMgr.RegisterUpdate(frameRate, method, priority);
        }

        protected override void UnRegister(object key)
        {
            GI.soMgr.UnRegisterUpdate(key);
        }
    }
}
