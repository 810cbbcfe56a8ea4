/*
 * Turns a scene object to a new facing at a fixed angular speed. SetForward works out the start
 * and end rotations and the duration. Each Update then slerps between them until the time runs
 * out. Added must have run first so that the scene object is known.
 */
using SceneBase;
using SceneBase.Components;
using SceneBase.SceneObjects;
using UnityEngine;

namespace Game.Comp
{
    /// <summary>
    /// 对象旋转组件
    /// </summary>
    public class FixedSpeedRotateComp : FrameComponent
    {
        private SceneObject m_so;

        public float speed = 1000f;   //角速度

        public FixedSpeedRotateComp()
        {
            compName = "FixedSpeedRotateComp";
            priority = 9998;
            frameRate = 1;
        }

        public override void Added()
        {
            base.Added();
            m_so = m_Owner as SceneObject;
        }

        public override void Removed()
        {
            m_so = null;
            base.Removed();
        }

        /// <summary>
        /// 是否正在旋转中
        /// </summary>
        public bool isRun
        {
            get; private set;
        }

        /// <summary>
        /// 旋转过度时间
        /// </summary>
        private float m_passTime = 0;           //已过时间
        private float m_totalTime = 1;          //总时间
        private Quaternion m_fromR;
        private Quaternion m_toR;

        public override void Update()
        {
            if (!isRun)
                return;
            m_passTime += Time.deltaTime;
            if (m_passTime >= m_totalTime)
            {
                m_passTime = m_totalTime;
                isRun = false;
            }
            m_so.rotation = Quaternion.Slerp(m_fromR, m_toR, m_passTime / m_totalTime);
        }

        /// <summary>
        /// 设置对象朝向
        /// </summary>
        /// <param name="forward"></param>
        public void SetForward(Vector3 forward)
        {
            // The target rotation is found by setting forward on the object, reading its Euler
            // angles and restoring the old rotation, so the object itself doesn't jump.
            m_fromR = m_so.rotation;
            m_so.forward = forward;
            m_toR = Quaternion.Euler(m_so.eulerAngles);
            m_so.rotation = m_fromR;
            float distAngle = Quaternion.Angle(m_fromR, m_toR);
            // A turn under one degree starts no new rotation.
            if (distAngle < 1)
                return;
            // speed is in degrees per second: a 90 degree turn at the default 1000 takes 0.09 s.
            m_totalTime = distAngle / speed;
            m_passTime = 0;
            isRun = true;
        }
    }
}
