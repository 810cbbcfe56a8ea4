/*
 * Moves a follower through a NavMeshAgent toward a slot fixed relative to a leader Transform, like
 * a member of a formation. SetFollowTarget stores the leader and offset, can snap the follower
 * onto its slot, and creates the agent, so Update does nothing until it is called. While the
 * leader is flagged as moving, each Update recomputes the slot and raises agent speed with
 * distance. OnLeaderEndMove freezes the destination and registers a callback that runs once the
 * follower arrives.
 */
using Debugger;
using SceneBase.Components;
using SceneBase.SceneObjects;
using UnityEngine;
using UnityEngine.AI;
using model;
using UnityBase.Event;
using UnityEngine.Assertions;

namespace Game.Comp
{
    public class RoleFollowComp : FrameComponent
    {
        private SceneObject _so;
        private Transform _target;
        private NavMeshAgent _agent;
        public float speed;
        private System.Action _endCallback;
        private bool _leaderMoving = true;
        private Vector3 _targetPos;
        private Vector3 _centerPos;
        /// <summary>
        /// Slot offset in the leader's frame: x points to the leader's right and y toward its
        /// forward.
        /// </summary>
        private Vector2 _offfset;

        public RoleFollowComp()
        {
            compName = "RoleFollowComp";
            priority = 9999;
            frameRate = 1;
        }

        public override void Added()
        {
            base.Added();
            _so = owner as SceneObject;
            if (_so.mainBody != null)
            {
                InitAfterLoaded();
                return;
            }
            _so.evtCtrl.On(ModelEventID.OnMainBodyAttached, OnMainBodyAttached);
        }

        public override void Removed()
        {
            _so.evtCtrl.Off(ModelEventID.OnMainBodyAttached, OnMainBodyAttached);
            
            _so = null;
            _target = null;
            if (_agent != null)
            {
                // Halts the agent so the follower does not keep moving after the component is
                // removed.
                _agent.isStopped = true;
            }
            _agent = null;
            speed = 0;
            base.Removed();
        }

        private void OnMainBodyAttached(object value, object attachParam)
        {
            InitAfterLoaded();
        }

        private void InitAfterLoaded()
        {
            var c = _so.mainBody.GetComponent<CapsuleCollider>();
            c.enabled = true;
            c.isTrigger = true;
            _so.radius = c.radius;
        }

        public override void Update()
        {
            if (_target == null || _agent == null)
                return;
            if (_leaderMoving)
            {
                CalTargetPos();

                // Lerp clamps its factor to 0..1, so the bonus grows with distance and caps at 10
                // units. At 5 units away sd = 1 and the speed doubles; at 10 or more it triples.
                var sd = Mathf.Lerp(0, 2f, (_so.position - _targetPos).magnitude * 0.1f);
                _agent.speed = speed + sd * speed;
                _agent.SetDestination(_targetPos);
            }

            // Checked every Update, so a callback set by OnLeaderEndMove still fires on the first
            // arrival even if OnLeaderStartMove is called in between; it is cleared after one
            // call.
            if (!_agent.pathPending && _agent.remainingDistance < _agent.stoppingDistance)
            {
                _endCallback?.Invoke();
                _endCallback = null;
            }
        }

        private void CalTargetPos()
        {
            float x = _target.position.x;
            float z = _target.position.z;

            // Rotates the offset by the leader's yaw. At 90 degrees an offset of (1, 0) becomes x_
            // = 0, z_ = -1, which is the leader's right side when it faces +x.
            float roleAngle = Mathf.Deg2Rad * _target.localEulerAngles.y;
            float sinA = Mathf.Sin(roleAngle);
            float cosA = Mathf.Cos(roleAngle);
            float x_ = _offfset.x * cosA + _offfset.y * sinA; //目标点坐标系变换之后在原坐标系的坐标
            float z_ = -_offfset.x * sinA + _offfset.y * cosA;

            // The slot takes the leader's height unchanged.
            _targetPos.Set(x_ + x, _target.position.y, z_ + z);

            _centerPos = _target.position - _target.forward;
        }

        public void SetFollowTarget(Transform t, Vector2 offset, bool dir)
        {
            _target = t;
            _offfset = offset;
            if (dir)
            {
                CalTargetPos();
                // Places the follower directly on its slot instead of walking it there.
                _so.position = _targetPos;
            }

            if (_agent == null)
            {
                _agent = _so.GetAddUComp<NavMeshAgent>();
                _agent.isStopped = false;
                _agent.radius = _so.radius;
                _agent.height = 1;
                // Initial speed only; Update overwrites it while the leader moves.
                _agent.speed = speed;
                _agent.acceleration = 1000;
                _agent.avoidancePriority = 0;
                _agent.stoppingDistance = 0.01f;
            }
        }

        public void OnLeaderStartMove()
        {
            _leaderMoving = true;
        }

        public void OnLeaderEndMove(System.Action endCallback)
        {
            _leaderMoving = false;
            _endCallback = endCallback;
        }

        public void Stop()
        {
            // Clearing the target stops Update, but the agent keeps its last destination.
            _target = null;
        }
    }
}
