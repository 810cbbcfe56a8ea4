/*
 * Keeps the owning scene object a fixed distance behind a target Transform and turns it gradually
 * toward the target's heading, with a set of roles attached to it. Init must come first, because
 * AddRole reads the target. AddRole places each role by an offset in the target's frame and then
 * attaches it to the owner with SetParentSo; RemoveRole detaches it. Update does nothing while no
 * target is set.
 */
using SceneBase;
using SceneBase.Components;
using SceneBase.SceneObjects;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Comp
{
    /// <summary>
    /// 角色跟随
    /// </summary>
    public class RoleFollowComp2 : FrameComponent
    {
        private SceneObject _so;
        private Transform _target;
        private float _r;
        private float _rotateSpeed;
        private List<SceneObject> _roles = new List<SceneObject>();
        private List<FightAnimator> _animators = new List<FightAnimator>();
        private bool _needRecalTargetPos = true;

        public RoleFollowComp2()
        {
            compName = "RoleFollowComp2";
            priority = 9999;
            frameRate = 1;
        }

        public override void Added()
        {
            base.Added();
            _so = this.owner as SceneObject;
        }

        public override void ResetData()
        {
            _so = null;
            _target = null;
            _r = 0f;
            _rotateSpeed = 0f;
            _roles.Clear();
            _animators.Clear();
            base.ResetData();
        }

        public override void Update()
        {
            if (_target == null)
            {
                return;
            }
            for (int i = 0; i < _roles.Count; i++)
            {
                // Each frame the roles are held at the target's height.
                _roles[i].y = _target.position.y;
            }
            // The anchor sits _r units behind the target, and its yaw eases toward the target's
            // yaw by deltaTime times the rotate speed of the remaining difference each frame. The
            // difference is wrapped into -180..180, so it turns the short way around.
            _so.position = _target.position - _target.forward * _r;
            float agl = Mathf.DeltaAngle(_so.eulerAnglesY, _target.eulerAngles.y);
            _so.eulerAnglesY += agl * Time.deltaTime * _rotateSpeed;
        }

        public void Init(Transform target, float r, float moveSpeed, float rotateSpeed)
        {
            _target = target;
            _so.position = target.position - target.forward * r;
            _r = r;
            _rotateSpeed = rotateSpeed;
            _roles.Clear();
            _animators.Clear();
        }

        /// <summary>
        /// The offset's x and y are read as local x and z and rotated by the target's local yaw. At
        /// a yaw of 90°, the offset (1, 2) lands at the target's x plus 2 and z minus 1. The role
        /// is positioned before SetParentSo attaches it to the owner.
        /// </summary>
        public void AddRole(SceneObject role, Vector3 offset)
        {
            _roles.Add(role);
            _animators.Add(role.mainBody.GetComponent<FightAnimator>());
            float px = _target.position.x;
            float py = _target.position.z;
            float a = Mathf.Deg2Rad * _target.localEulerAngles.y;
            float st = Mathf.Sin(a);
            float ct = Mathf.Cos(a);
            float rx = offset.x * ct + offset.y * st;
            float ry = (-offset.x) * st + offset.y * ct;
            role.position = new Vector3(rx + px, _target.position.y, ry + py);
            role.SetParentSo(_so, true);
        }

        /// <summary>
        /// Roles that were never added are ignored; a removed role is detached from the owner.
        /// </summary>
        public void RemoveRole(SceneObject role)
        {
            int index = _roles.IndexOf(role);
            if (index >= 0)
            {
                _roles.RemoveAt(index);
                _animators.RemoveAt(index);
                role.SetParentSo(null, true);
            }
        }

        /// <summary>
        /// Unlike ResetData, this keeps _r and the rotate speed, and the roles are not detached
        /// from the owner.
        /// </summary>
        public void ClearAll()
        {
            _target = null;
            _roles.Clear();
            _animators.Clear();
        }
    }
}
