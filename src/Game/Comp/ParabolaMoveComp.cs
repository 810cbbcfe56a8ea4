/*
 * Moves the owning scene object in a hop from a start point to a target on the ground, travelling
 * in a straight horizontal line at constant speed along a sine-shaped height curve. SetData, or
 * MoveTo with the current position, stores the route, samples the ground height at the target and
 * derives distance, duration and speed. ChangePoint then faces the direction and starts the clock.
 * Each Update computes the position from elapsed time, and once the distance is covered
 * MoveSuccess stops the move and invokes the callback with the object's id.
 */
using UnityEngine;
using SceneBase.Components;
using SceneBase.SceneObjects;

namespace Game.Comp
{
    public class ParabolaMoveComp : FrameComponent
    {
        protected static float MOVE_SPEED = 1;

        protected float m_moveTime;
        protected Vector3 m_vForward;
        protected Vector3 m_startPos = Vector3.zero;
        protected Vector3 m_targetPos = Vector3.zero;
        protected float m_startTime;
        protected float m_MoveSpeed;
        protected bool m_isMoveDir;
        protected float m_parabolaY;
        protected bool m_FaceToPoint = true;
        protected MoveEndCallBack m_EndCallBack;
        protected bool m_isRun;
        protected double half_pi = System.Math.PI / 2;
        protected float dis_y;
        protected float m_targetY;
        protected float m_dis;

        public ParabolaMoveComp()
        {
            compName = "ParabolaMoveComp";
            priority = 9998;
            frameRate = 1;
        }

        public override void ResetData()
        {
            ClearMoveData();
            base.ResetData();
        }

        /// <summary>
        /// 移动到目标位置
        /// </summary>
        /// <param name="targetPos">目标位置</param>
        /// <param name="parabolaY">下跳高度</param>
        public virtual void MoveTo(Vector3 targetPos, float parabolaY, float t = 0.0f, MoveEndCallBack callBack = null, bool faceToPoint = true)
        {
            Vector3 pos = (owner as SceneObject).position;
            SetData(pos, targetPos, parabolaY, t, callBack, faceToPoint);
        }

        public virtual void SetData(Vector3 startPos, Vector3 targetPos, float parabolaY, float moveTime, MoveEndCallBack callBack = null, bool faceToPoint = true)
        {
            ClearMoveData();
            m_EndCallBack = callBack;
            m_startPos = startPos;
            m_targetPos = targetPos;
            m_moveTime = moveTime;
            m_parabolaY = parabolaY;
            m_FaceToPoint = faceToPoint;
            // The target's own y is not used: the landing height comes from GI.util.GetGroundY,
            // sampled from height 100 above the target's x and z through the shared scratch vector
            // tv3.
            GI.util.tv3.Set(m_targetPos.x, 100, m_targetPos.z);
            m_targetY = GI.util.GetGroundY(GI.util.tv3);
            dis_y = m_startPos.y - m_targetY;
            // Distance is taken on the ground plane, as the motion is horizontal.
            GI.util.tv3.Set(m_startPos.x - m_targetPos.x, 0, m_startPos.z - m_targetPos.z);
            m_dis = GI.util.tv3.magnitude;

            // With no move time given, the move takes its time from the default speed MOVE_SPEED.
            if (moveTime <= 0f)
            {
                m_moveTime = m_dis / MOVE_SPEED;
            }
            // Speed is chosen so that covering m_dis takes m_moveTime; for example, 6 units with
            // no time given become 6 seconds at 1 unit per second.
            m_MoveSpeed = m_dis / m_moveTime;
            ChangePoint();
        }

        public override void Update()
        {
            if (!m_isRun) return;

            float passTime = Time.time - m_startTime;
            float dis = passTime * m_MoveSpeed;
            Vector3 r = m_startPos + m_vForward * dis;
            // ang runs from 0 to pi over m_moveTime. The first half rises from the start height to
            // start plus parabolaY, and the second half uses an amplitude that meets the same peak
            // and falls to m_targetY. With a start y of 2, ground at 0 and parabolaY 1, the peak
            // is 3 at the midpoint and the end height is 0.
            double ang = passTime / m_moveTime * System.Math.PI;
            double hh = 0;
            if (ang < half_pi)
                hh = System.Math.Sin(ang) * (m_parabolaY) + m_startPos.y;
            else
                hh = System.Math.Sin(ang) * (m_parabolaY + dis_y) + m_targetY;
            r.y = (float)hh;
            (owner as SceneObject).position = r;
            if (dis >= m_dis)
            {
                MoveSuccess();
            }
        }

        protected virtual void MoveSuccess()
        {
            ClearMoveData();
            if (null != m_EndCallBack)
            {
                m_EndCallBack((owner as SceneObject).id, true);
            }
        }

        protected virtual void ChangePoint()
        {
            m_vForward = m_targetPos - m_startPos; //目标方向
            m_vForward.y = 0;
            m_vForward.Normalize();
            if (m_FaceToPoint)
            {
                (owner as SceneObject).forward = m_vForward;
            }
            m_startTime = Time.time;
            m_isRun = true;
        }

        protected virtual void ClearMoveData()
        {
            m_isRun = false;
        }
    }
}
