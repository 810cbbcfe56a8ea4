/*
 * Orbits the owner's transform, or a child given to SetRotateChild, around a target transform on a
 * horizontal circle. SetAroundTarget stores the target, radius and speed and starts the run. Each
 * Update turns the flattened direction from target to object by speed times deltaTime degrees
 * about world up, rescales it to the radius, adds the target position and offset, and lerps toward
 * that point. StopAround halts the orbit, and ResetData clears all state including the rotating
 * transform.
 */
using UnityEngine;
using SceneBase.Components;
using SceneBase.SceneObjects;

namespace Game.Comp
{
    public class RotateAroundComponent : FrameComponent
    {

        private float m_StartTime;
        private float m_Duration;
        private float m_PassTime;
        private Transform m_TargetTrasform;
        private float m_Radius;
        protected float m_Speed;
        protected Vector3 _offset;
        private Transform _rotateTransform;

        public bool isRun { get; private set; }

        public RotateAroundComponent()
        {
            compName = "RotateAroundComponent";
        }

        public override void Added()
        {
            base.Added();

            _rotateTransform = (owner as SceneObject).transform;
            _offset = Vector3.zero;
        }

        public override void ResetData()
        {
            isRun = false;
            m_TargetTrasform = null;
            m_Radius = 0;
            _rotateTransform = null;
            _offset = Vector3.zero;
            m_StartTime = 0;
            m_Duration = 0;
            m_PassTime = 0;
            base.ResetData();
        }

        public virtual void StopAround()
        {
            isRun = false;
        }

        public virtual void SetAroundTarget(Transform tf, float radius, float speed)
		{
            isRun = true;
            m_TargetTrasform = tf;
            m_Radius = radius;
            m_Speed = speed;
            m_StartTime = Time.time;
            m_PassTime = 0;
            // The blend factor in Update reaches 1 after this half second, so the object eases
            // onto the orbit from wherever it is and then tracks the computed point exactly.
            m_Duration = 0.5f;
        }

        public void SetOffset(Vector3 offset)
        {
            _offset = offset;
        }
        public void SetOffset(float x, float y, float z)
        {
            _offset.Set(x, y, z);
        }

        public override void Update()
        {
            if (!isRun)
                return;

            if (_rotateTransform && m_TargetTrasform)
            {
                m_PassTime = Time.time - m_StartTime;
                float t = m_PassTime / m_Duration;
                if (t >= 1) t = 1;
                // Speed is in degrees per second: at 90 with a 0.02 s frame, the object advances
                // 1.8 degrees.
                Quaternion q = Quaternion.AngleAxis(m_Speed * Time.deltaTime, Vector3.up);
                // Own position is taken at the target's height, so the radius is measured on the
                // horizontal plane through the target.
                UB.ubUtil.tv3.Set(_rotateTransform.position.x, m_TargetTrasform.position.y, _rotateTransform.position.z);
                Vector3 A = Vector3.Normalize(UB.ubUtil.tv3 - m_TargetTrasform.position) * m_Radius;
                // The offset is added after the rotation, so it does not turn with the orbit.
                Vector3 targetPos = q * A + m_TargetTrasform.position + _offset;
                _rotateTransform.position = Vector3.Lerp(_rotateTransform.position, targetPos, t);

            }
        }

        //射线是法向量的
        public void RotateAroundByPointByDistance(Transform selfTrans, Vector3 point, Vector3 axis, float distance, float angle)
        {
            // Places selfTrans once at distance from point, rotated by angle degrees about axis
            // from its current flattened bearing; it uses _offset but not the stored target,
            // radius or run state.
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            UB.ubUtil.tv3.Set(selfTrans.position.x, point.y, selfTrans.position.z);
            // Same flattening as Update, at the point's height; if the flattened point equals point,
            // the direction normalises to zero and the object lands on point plus offset.
            Vector3 A = Vector3.Normalize(UB.ubUtil.tv3 - point) * distance;
            selfTrans.position = q * A + point + _offset;
        }

        public void SetRotateChild(Transform t)
        {
            _rotateTransform = t;
        }
    }
}
