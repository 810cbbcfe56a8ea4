/*
 * Turns a transform to face a new horizontal direction over a short time. SetForward records the
 * current forward and the flattened goal, then starts the run. Update slerps between the two by
 * the elapsed fraction, and End snaps to the goal and stops. The rotated transform is the owner's
 * by default and can be replaced with SetRotateChild.
 */
using UnityEngine;
using SceneBase.Components;
using SceneBase.SceneObjects;

namespace Game.Comp
{
    public class RotateComponent : FrameComponent
    {
        /// <summary>
        /// Shared default duration in seconds for all instances; SetRotateTime also falls back to
        /// it for non-positive values.
        /// </summary>
        public static float TOTAL_ROTATE_TIME = 0.04f;

        private Vector3 m_StartForward;
        private Vector3 m_EndForward;
        private float m_StartTime;
        private float m_Duration;
        private float m_PassTime;
        private Vector3 m_TempForward = Vector3.zero;
        private Transform _rotateTransform;

        public bool isRun { get; private set; }

        public RotateComponent()
        {
            compName = "RotateComponent";
        }

        public override void Added()
        {
            base.Added();

            _rotateTransform = (owner as SceneObject).transform;
        }

        public override void ResetData()
        {
            isRun = false;
            m_StartForward = Vector3.forward;
            m_EndForward = Vector3.forward;
            m_StartTime = 0;
            m_Duration = 0;
            m_PassTime = 0;

            _rotateTransform = null;
            base.ResetData();
        }

        public virtual void SetForward(Vector3 vForward)
        {
            isRun = true;
            m_StartForward = _rotateTransform.forward;
            m_EndForward = vForward;
            m_EndForward.y = 0;
            m_Duration = TOTAL_ROTATE_TIME;
            m_StartTime = Time.time;
            m_PassTime = 0;

            // If the goal already matches the current forward, the turn finishes at once instead
            // of waiting for Update.
            if (m_StartForward == m_EndForward)
            {
                End();
            }
        }

        public override void Update()
        {
            if (!isRun)
                return;

            m_PassTime = Time.time - m_StartTime;

            if (m_PassTime >= m_Duration)
            {
                End();
                return;
            }
            // With the default 0.04 s, the transform is a quarter of the way round 0.01 s after
            // the start.
            m_TempForward = Vector3.Slerp(m_StartForward, m_EndForward, m_PassTime / m_Duration);
            if(_rotateTransform)
            {
                _rotateTransform.forward = m_TempForward;
            }
        }

        private void End()
        {
            if(_rotateTransform)
            {
                _rotateTransform.forward = m_EndForward;
            }
            isRun = false;
            m_PassTime = 0;
        }

        /// <summary>
        /// SetForward resets the duration to TOTAL_ROTATE_TIME, so a custom time must be set after
        /// calling it.
        /// </summary>
        public void SetRotateTime(float t)
        {
            if(t <= 0)
            {
                t = TOTAL_ROTATE_TIME;
            }
            m_Duration = t;
        }

        public void SetRotateChild(Transform t)
        {
            _rotateTransform = t;
        }
    }
}
