/*
 * Drives a monster over the navigation mesh with a NavMeshAgent that is added once the scene
 * object's main body is loaded. The monster either chases a Transform or heads for a fixed point,
 * depending on moveType. Added either initialises at once or waits for the body-attached event,
 * and initialisation copies the collider size and the stored speed and avoidance priority onto the
 * agent. While running, each Update re-issues the destination through DoMove, and the isRun setter
 * pauses the agent or resumes it with an immediate DoMove. Callers pick a mode with SetTarget
 * (mode 1) or SetDest (mode 2); mode 0 leaves the agent idle.
 */
using Debugger;
using SceneBase.Components;
using SceneBase.SceneObjects;
using UnityEngine;
using UnityEngine.AI;
using UnityBase.Event;

namespace Game.Comp
{
    public class MonsterMoveComp : FrameComponent
    {
        private SceneObject _so;
        private NavMeshAgent _agent;
        private int _monsterType;
        private CapsuleCollider _collider;
        private NavMeshPath _path;
        private float _speed;
        private int _avoidancePriority;
        public int moveType;

        public float speed
        {
            get { return _speed; }
            set
            {
                _speed = value;
                if (_agent != null)
                {
                    _agent.speed = _speed;
                    // Faster monsters and lower monster types get a higher number: for type 2 at
                    // speed 3.5 this gives ceil(99 - 20 + 3.5) = 83, and the result is floored at
                    // 0. This runs only when the agent exists, so a speed set before loading does
                    // not recompute the priority.
                    avoidancePriority = Mathf.Max(0, Mathf.CeilToInt(99 - _monsterType * 10 + _speed));
                }
            }
        }

        public int avoidancePriority
        {
            get { return _avoidancePriority; }
            set
            {
                _avoidancePriority = value;
                if (_agent != null)
                {
                    _agent.avoidancePriority = _avoidancePriority;
                }
            }
        }

        public bool isRun
        {
            get { return _isRun; }
            set
            {
                // Equal values return early, so repeated Stop calls do not touch the agent.
                if (_isRun == value)
                {
                    return;
                }

                _isRun = value;
                // Before the agent exists only the flag changes; Update checks it once the agent
                // is created.
                if (_agent)
                {
                    _agent.isStopped = !value;
                    if (value)
                    {
                        DoMove();
                    }
                }
            }
        }

        public float distance2Target { get; set; } = 1.5f;
        private Transform _target;
        /// <summary>
        /// Public field behind the isRun property; writing it directly skips the agent update done
        /// in the setter.
        /// </summary>
        public bool _isRun = true;
        private Vector3 _dest;

        public MonsterMoveComp()
        {
            compName = "MonsterMoveComp";
            priority = 9999;
            frameRate = 2;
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

            // Initialisation waits for the body to be attached, because the collider and agent
            // sizes come from it.
            _so.evtCtrl.On(model.ModelEventID.OnMainBodyAttached, OnMainBodyAttached);
        }

        public override void Removed()
        {
            // Unsubscribes even when initialisation ran immediately and no handler was registered.
            _so.evtCtrl.Off(model.ModelEventID.OnMainBodyAttached, OnMainBodyAttached);
            
            _so = null;
            _agent = null;
            _target = null;
            _collider = null;
            base.Removed();
        }

        public override void ResetData()
        {
            // Assigns the backing field rather than isRun, so no agent is touched while the
            // component is being reset.
            _isRun = true;
            moveType = 0;
            _monsterType = 0;
            base.ResetData();
        }

        private void OnMainBodyAttached(object value, object attachParam)
        {
            InitAfterLoaded();
        }

        private void InitAfterLoaded()
        {
            _collider = _so.mainBody.GetComponent<CapsuleCollider>();
            _collider.enabled = true;
            // As a trigger the collider reports overlaps without pushing bodies, which leaves
            // separation to the agent's avoidance.
            _collider.isTrigger = true;
            _so.radius = _collider.radius;

            _agent = _so.AddUComp<NavMeshAgent>();
            _agent.radius = _collider.radius;
            _agent.height = _collider.height;
            _agent.speed = speed;
            // A very high acceleration makes the agent reach its speed almost at once.
            _agent.acceleration = 1000f;
            _agent.avoidancePriority = avoidancePriority;
            _agent.stoppingDistance = 0.1f;

            _path = new NavMeshPath();

            // Starts moving right away if a target or destination was set before the body loaded.
            DoMove();
        }

        public void Init(int monsterType)
        {
            _monsterType = monsterType;
        }

        public override void Update()
        {
            if (!isRun || _agent == null) return;

            DoMove();
        }

        private void DoMove()
        {
            if (moveType == 1)
            {
                if (_target)
                {
                    var targetPos = _target.position;
                    // Checks for a path first; if none reaches the target, the agent aims instead
                    // at a navmesh position taken from the target's x and z through the scene
                    // manager.
                    if (NavMesh.CalculatePath(_so.position, targetPos, NavMesh.AllAreas, _path))
                    {
                        _agent.SetDestination(targetPos);
                    }
                    else
                    {
                        targetPos = GI.sceneMgr.GetNavMeshRandomPos(_target.position.x, _target.position.z);
                        _agent.SetDestination(targetPos);
                    }
                }
            }
            else if (moveType == 2)
            {
                _agent.SetDestination(_dest);
            }
        }

        public bool IsArrive()
        {
            // Arrival means the path is computed and the remaining distance is under the 0.1
            // stopping distance set at initialisation; the result is false while no agent exists.
            return _agent != null && !_agent.pathPending && _agent.remainingDistance < _agent.stoppingDistance;
        }

        public void SetTarget(Transform target)
        {
            _target = target;
            // A null target clears the Transform but keeps the current moveType, so mode 1 then
            // does nothing.
            if (_target != null)
            {
                moveType = 1;
            }
        }

        public void SetDest(Vector3 pos)
        {
            _dest = pos;
            moveType = 2;
        }

        public void Stop()
        {
            isRun = false;
        }

        public void DisableCollider()
        {
            if (_collider != null)
            {
                _collider.enabled = false;
            }
        }

        public void SetNavMeshAgentQuality(ObstacleAvoidanceType obstacleAvoidanceType)
        {
            // Has no effect before the agent is created, and the value is not stored for later.
            if (_agent != null)
            {
                _agent.obstacleAvoidanceType = obstacleAvoidanceType;
            }
        }
    }
}
