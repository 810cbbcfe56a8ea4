/*
 * Walks a scene object along a fixed direction with a CharacterController. On Added it finds the
 * controller; when there is none, it builds one from the main body's capsule, waiting for
 * MAIN_BODY_ATTACHED if the body isn't loaded yet. MoveForward stores a normalized direction and
 * starts the per-frame move, which Stop or ResetData ends.
 */
using SceneBase.Components;
using SceneBase.SceneObjects;
using UnityBase.Event;
using UnityEngine;

namespace Game.Comp
{
    /// <summary>
    /// 角色朝向指定方向走
    /// </summary>
    public class CharacterMoveForwardsComp : FrameComponent
    {
        private SceneObject _so;
        private CharacterController _cc;

        #region 属性

        public float speed { get; set; } // 移动速度
        public bool isRun { get; set; } // 是否移动中
        public Vector3 forward { get; private set; } //移动朝向

        #endregion

        public CharacterMoveForwardsComp()
        {
            compName = "CharacterMoveForwardsComp";
            priority = 9998;
            frameRate = 1;
        }

        public override void Added()
        {
            base.Added();
            _so = owner as SceneObject;
            _cc = _so.GetUComp<CharacterController>();
            if (_cc == null)
            {
                if (_so.mainBody != null)
                {
                    InitAfterLoaded();
                }
                else
                {
                    _so.evtCtrl.On(SceneEvent.MAIN_BODY_ATTACHED, OnMainBodyAttached);
                }
            }
        }

        public override void Removed()
        {
            _so.evtCtrl.Off(SceneEvent.MAIN_BODY_ATTACHED, OnMainBodyAttached);
            _so = null;
            _cc = null;
            base.Removed();
        }

        public override void ResetData()
        {
            speed = 0;
            isRun = false;
            forward = Vector3.zero;
            base.ResetData();
        }

        private void OnMainBodyAttached(object value, object attachParam)
        {
            InitAfterLoaded();
        }

        private void InitAfterLoaded()
        {
            // The capsule stays enabled but becomes a trigger, and its centre, radius and height
            // are copied so the controller matches it. stepOffset 0.001 and slopeLimit 1 degree
            // let the controller climb almost no steps or slopes, and the object's radius is
            // synced to the controller's.
            var escapeCol = _so.mainBody.GetComponent<CapsuleCollider>();
            escapeCol.enabled = true;
            escapeCol.isTrigger = true;
            _cc = _so.GetAddUComp<CharacterController>();
            _cc.center = escapeCol.center;
            _cc.radius = escapeCol.radius;
            _cc.height = escapeCol.height;
            _cc.stepOffset = 0.001f;
            _cc.slopeLimit = 1f;
            _so.radius = _cc.radius;
        }

        public override void Update()
        {
            if (_cc != null && isRun)
            {
                //重力影响
                _cc.Move(Vector3.down*Time.deltaTime*5f);
                if (speed > 0)
                {
                    _cc.Move(forward * Time.deltaTime * speed);
                }
            }
        }

        /// <summary>
        /// 朝某个方向前进
        /// </summary>
        /// <param name="forward"></param>
        public void MoveForward(Vector3 forward)
        {
            isRun = true;
            // Normalizing keeps the move rate equal to speed whatever the length of the given
            // vector.
            this.forward = forward.normalized;
        }

        public void Stop() {
            isRun = false;
        }

    }
}
