/*
 * Keeps the owner at a fixed displacement from a target transform, repositioning it in each late
 * update as target position minus a stored offset. The offset is captured from the current
 * positions when a target is set, or it can be given directly. The owner is cached on Added and
 * released on Removed.
 */
using UnityEngine;
using SceneBase.SceneObjects;
using SceneBase.Components;

namespace Game.Comp
{
    public class FollowComponent : LateFrameComponent
    {
        protected SceneObject _so;
        protected Transform _targetTransform;
        protected Vector3 _offset;

        public FollowComponent()
        {
            priority = 1;
            compName = "FollowComponent";
        }

        public override void Added()
        {
            base.Added();
            _so = m_Owner as SceneObject;
        }

        public override void Removed()
        {
            _so = null;
            _targetTransform = null;
            base.Removed();
        }

        public void SetTargetSo(SceneObject so)
        {
            if (so != null)
            {
                _targetTransform = so.transform;
                // The offset points from follower to target. With the target at (5,0,0) and the
                // follower at (2,0,0) it is (3,0,0), so a target that moves to (6,0,0) puts the
                // follower at (3,0,0).
                _offset = _targetTransform.position - _so.position;
            }
            else
            {
                _targetTransform = null;
            }
        }

        public void SetTargetTransform(Transform t)
        {
            _targetTransform = t;
            if (t != null)
            {
                _offset = _targetTransform.position - _so.position;
            }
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
            if (_targetTransform != null)
            {
                _so.position = _targetTransform.position - _offset;
            }
        }
    }
}
