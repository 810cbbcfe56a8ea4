// Project type (per-frame scene component): written from src/'s calls.
using UnityBase.Timer;

namespace SceneBase.Components
{
    public class FrameComponent : Component
    {
        public int priority;
        public int frameRate = 1;
        private object m_UpdateKey;

        public override void Added()
        {
            base.Added();
            UnRegister();
            m_UpdateKey = GI.soMgr.RegisterUpdate(frameRate, OnFrame, priority);
        }

        public override void Removed()
        {
            UnRegister();
            base.Removed();
        }

        public virtual void Update()
        {
        }

        private void OnFrame(object args, TimerHandler timer)
        {
            Update();
        }

        private void UnRegister()
        {
            if (m_UpdateKey != null)
            {
                GI.soMgr.UnRegisterUpdate(m_UpdateKey);
                m_UpdateKey = null;
            }
        }

        public override void ResetData()
        {
            UnRegister();
            base.ResetData();
        }

        public override void GiveUp()
        {
            UnRegister();
            base.GiveUp();
        }
    }
}
