/*
 * Moves a group of roles as a formation around the owning scene object, which acts as the
 * formation's center. SetRoles fills six index-aligned lists with one entry per role, and InitPos
 * snaps each role onto a slot on a circle of radius inR around the center. While input arrives
 * through OnMove, Update first lets only the role whose sector faces the input walk (state 1).
 * Once that role strays past outR or leaves its sector, Update moves the center and the roles
 * together (state 2). After OnEndMove, Update walks the roles back to their slots and returns to
 * state 0 once all have arrived.
 */
using SceneBase;
using SceneBase.Components;
using SceneBase.SceneObjects;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Comp
{
    public class MultiRolesMoveComp : FrameComponent
    {
        private SceneObject _so;
        private CharacterController _cc;
        private List<CharacterController> _ccs = new List<CharacterController>();
        private List<SceneObject> _roles = new List<SceneObject>();
        private List<FightAnimator> _animators = new List<FightAnimator>();
        private List<float> _speeds = new List<float>();
        /// <summary>
        /// Radii set by Init: _inR is the slot circle, _outR is how far a lone leader may get from
        /// the center before the group follows, and _maxR is the distance within which a role keeps
        /// moving even when it is ahead of the center.
        /// </summary>
        private float _inR, _inRSqr, _outR, _outRSqr, _maxR, _maxRSqr;
        /// <summary>
        /// Angular width of one role's sector in radians, and half of it, derived from the role
        /// count: 4 roles give π/2 and π/4.
        /// </summary>
        private float _perAngle, _halfPerAngle;
        private List<Vector3> _returnDirs = new List<Vector3>();
        private List<Vector3> _returnPoses = new List<Vector3>();
        private Vector2 _tmpV2;
        private float _speed;
        private bool _isMoving;
        private int _leaderIndex;
        private SceneObject _leaderRole;
        /// <summary>
        /// Input angle in degrees captured when the leader was chosen; state 1 ends once the
        /// leader's bearing from the center leaves half a sector either side of it.
        /// </summary>
        private float _leaderAngle;
        /// <summary>
        /// Movement phase: 0 means the roles are at their slots, 1 means only the leader walks, and
        /// 2 means the center and the roles move together.
        /// </summary>
        private int _state;
        private float _horizion, _vertical;
        public bool isRun { get; set; }
        public Vector3 forward { get; private set; }

        public MultiRolesMoveComp()
        {
            compName = "MultiRolesMoveComp";
            priority = 9999;
            frameRate = 1;
        }

        public override void Added()
        {
            base.Added();
            _so = this.owner as SceneObject;
            // An existing controller is reused as it is; only a newly added one gets these fixed
            // dimensions, with a 1 degree slope limit and a near-zero step offset.
            _cc = _so.GetUComp<CharacterController>();
            if (_cc == null)
            {
                _cc = _so.AddUComp<CharacterController>();
                _cc.center = new Vector3(0f, 1.1f, 0f);
                _cc.radius = 0.1f;
                _cc.height = 1.8f;
                _cc.stepOffset = 0.001f;
                _cc.slopeLimit = 1f;
            }
        }

        public override void ResetData()
        {
            _so = null;
            ClearAll();
            base.ResetData();
        }

        public override void GiveUp()
        {
            // The lists are dropped rather than cleared, so ClearAll and the role methods cannot
            // be used after GiveUp.
            _ccs = null;
            _roles = null;
            _animators = null;
            _returnDirs = null;
            _returnPoses = null;
            base.GiveUp();
        }

        /// <summary>
        /// Each radius is stored with its square; the state 1 exit test compares a squared ground
        /// distance against _outRSqr.
        /// </summary>
        public void Init(float inR, float outR, float maxR)
        {
            _inR = inR;
            _inRSqr = _inR * _inR;
            _outR = outR;
            _outRSqr = _outR * _outR;
            _maxR = maxR;
            _maxRSqr = _maxR * _maxR;
        }

        /// <summary>
        /// Replaces the whole roster and appends to all six lists in the same order, so index i
        /// names the same role everywhere. A role without a CharacterController gets one sized from
        /// the CapsuleCollider on its main body, and its radius is synced to it. Sector widths are
        /// not set here; InitPos sets them.
        /// </summary>
        public void SetRoles(SceneObject[] roles)
        {
            ClearAll();
            for (int i = 0; i < roles.Length; i++)
            {
                SceneObject role = roles[i];
                CharacterController cc = role.GetUComp<CharacterController>();
                if (cc == null)
                {
                    cc = role.AddUComp<CharacterController>();

                    CapsuleCollider collider = role.mainBody.GetComponent<CapsuleCollider>();
                    cc.center = collider.center;
                    cc.radius = collider.radius;
                    cc.height = collider.height;
                    cc.stepOffset = 0.001f;
                    cc.slopeLimit = 1f;
                    role.radius = cc.radius;
                }
                _ccs.Add(cc);
                _roles.Add(role);
                _animators.Add(role.mainBody.GetComponent<FightAnimator>());
                // Each role starts with the current group speed, which state 2 overwrites every
                // frame.
                _speeds.Add(_speed);
                _returnDirs.Add(Vector3.zero);
                _returnPoses.Add(Vector3.zero);
            }
        }

        public void RemoveRole(SceneObject role)
        {
            int index = _roles.IndexOf(role);
            if (index >= 0)
            {
                _roles.RemoveAt(index);
                _ccs.RemoveAt(index);
                _animators.RemoveAt(index);
                _speeds.RemoveAt(index);
                _returnDirs.RemoveAt(index);
                _returnPoses.RemoveAt(index);
                // The slots are shared again among the roles left, and the leader index follows its
                // role; with the leader gone the whole group moves.
                if (index < _leaderIndex)
                {
                    _leaderIndex--;
                }
                else if (index == _leaderIndex)
                {
                    _leaderIndex = 0;
                    if (_state == 1)
                    {
                        _state = 2;
                    }
                }
                // The remaining roles share the circle, so sectors widen: going from 4 to 3 roles
                // changes a sector from 90° to 120°. Slots are recomputed by index on the next
                // return. With no roles left, the old widths stay.
                if (_roles.Count > 0)
                {
                    _halfPerAngle = Mathf.PI / _roles.Count;
                    _perAngle = 2 * _halfPerAngle;
                }
            }
        }

        /// <summary>
        /// Must follow SetRoles: it places the center, derives the sector widths from the role
        /// count, and snaps every role onto its slot facing the center.
        /// </summary>
        public void InitPos(Vector3 pos)
        {
            _so.position = pos;
            _halfPerAngle = Mathf.PI / _roles.Count;
            _perAngle = 2 * _halfPerAngle;
            Return2InitPositionAndRotation(true);
        }

        /// <summary>
        /// Slot i lies at angle _perAngle*i on the world axes, not rotated by the center's facing:
        /// with 4 roles and _inR of 2, slot 1 is at the center plus (0, 0, 2).
        /// </summary>
        private void CalReturnPos(int index)
        {
            float x = Mathf.Cos(_perAngle * index) * _inR;
            float z = Mathf.Sin(_perAngle * index) * _inR;
            _returnPoses[index] = _so.position + new Vector3(x, 0, z);
        }

        /// <summary>
        /// With dir, the roles jump to their slots and face the center. Without it, each role takes
        /// one frame's step toward its slot, so Update calls this every frame until all have
        /// arrived. A single role stands on the center itself, and the state is left unchanged.
        /// </summary>
        private void Return2InitPositionAndRotation(bool dir = false)
        {
            if (_roles.Count == 1)
            {
                _roles[0].position = _so.position;
                return;
            }
            for (int i = 0; i < _roles.Count; i++)
            {
                CalReturnPos(i);
            }
            if (dir)
            {
                for (int i = 0; i < _roles.Count; i++)
                {
                    _roles[i].position = _returnPoses[i];
                    _roles[i].forward = _so.position - _returnPoses[i];
                }
            }
            else
            {
                bool allArrived = true;
                for (int i = 0; i < _roles.Count; i++)
                {
                    _returnDirs[i] = (_returnPoses[i] - _roles[i].position).normalized;
                    _animators[i].Move(_returnDirs[i].x, _returnDirs[i].z);
                    // The step stops at the slot, so a long step cannot carry the role past it.
                    _ccs[i].Move(_returnDirs[i] * Mathf.Clamp(Time.deltaTime * speed, 0f, (_returnPoses[i] - _roles[i].position).magnitude));
                    // A role within 0.1 units (0.01 squared) counts as arrived, is snapped exactly
                    // and has its animation stopped. The state drops to 0 only when every role
                    // arrives in the same frame.
                    if ((_roles[i].position - _returnPoses[i]).sqrMagnitude <= 0.01f)
                    {
                        _roles[i].position = _returnPoses[i];
                        _animators[i].Move(0f, 0f);
                    }
                    else
                    {
                        allArrived = false;
                    }
                }
                if (allArrived)
                {
                    _state = 0;
                }
            }
        }

        /// <summary>
        /// Squared distance on the XZ plane, so a height difference between the two points has no
        /// effect.
        /// </summary>
        private float DisSqrIgnoreY(Vector3 a, Vector3 b)
        {
            _tmpV2.Set(a.x - b.x, a.z - b.z);
            return _tmpV2.sqrMagnitude;
        }

        public override void Update()
        {
            // The center always takes a downward move of 5 units per second, acting as gravity,
            // and each role is pinned to the center's height. This runs even when speed is zero,
            // since the early return comes after it.
            _cc.Move(Vector3.down * Time.deltaTime * 5f);
            for (int i = 0; i < _roles.Count; i++)
            {
                _roles[i].y = _so.y;
            }
            // A zero speed freezes both moving and returning to the slots.
            if (speed == 0f)
            {
                return;
            }
            switch (_state)
            {
                case 1:
                    if (_isMoving)
                    {
                        // Only the leader walks here; the other roles stay where they are.
                        _ccs[_leaderIndex].Move(forward * Time.deltaTime * speed);
                        _animators[_leaderIndex].Move(_horizion, _vertical);
                        // The leader's bearing from the center is measured in world XZ degrees,
                        // like the slot angles.
                        float ang = Mathf.Atan2(_leaderRole.z - _so.z, _leaderRole.x - _so.x) * Mathf.Rad2Deg;
                        if (DisSqrIgnoreY(_leaderRole.position, _so.position) > _outRSqr
                            || !IsAngleInArea(ang, _leaderAngle - _halfPerAngle * Mathf.Rad2Deg, _leaderAngle + _halfPerAngle * Mathf.Rad2Deg))
                        {
                            _state = 2;
                        }
                    }
                    else
                    {
                        Return2InitPositionAndRotation();
                    }
                    break;
                case 2:
                    if (_isMoving)
                    {
                        // The center moves by _speed, the same value as speed.
                        Vector3 forward_ = forward * Time.deltaTime;
                        _cc.Move(forward_ * _speed);
                        for (int i = 0; i < _roles.Count; i++)
                        {
                            _speeds[i] = speed;

                            // A role moves when it is within _maxR of the center, or when the
                            // center lies ahead of it along the move (positive dot product). A
                            // role that has got more than _maxR out in front therefore waits for
                            // the center to catch up.
                            if (Vector3.Distance(_so.position, _roles[i].position) <= _maxR
                                || Vector3.Dot(forward_, (_so.position - _roles[i].position)) > 0)
                            {
                                _ccs[i].Move(forward_ * _speeds[i]);
                            }
                            _animators[i].Move(_horizion, _vertical);
                        }
                    }
                    else
                    {
                        Return2InitPositionAndRotation();
                    }
                    break;
            }
        }

        public float speed
        {
            get
            {
                return _speed;
            }
            set
            {
                _speed = value;
            }
        }

        /// <summary>
        /// The facing comes from GI.util.CoverLookAt on the input and is cached in forward, which
        /// both moving states use. A leader is chosen only from state 0; in states 1 and 2 the call
        /// just updates direction and the animation input.
        /// </summary>
        public void OnMove(float horizon, float vertical)
        {
            _horizion = horizon;
            _vertical = vertical;
            _so.eulerAnglesY = GI.util.CoverLookAt(horizon, 0, vertical);
            forward = _so.forward;
            _isMoving = true;
            switch (_state)
            {
                case 0:
                    _state = 1;
                    // The input angle has the camera yaw subtracted and is wrapped to 0..360:
                    // input (0, 1) gives 90°, and a camera yaw of 30° turns that into 60°.
                    float ang = Mathf.Atan2(vertical, horizon) * Mathf.Rad2Deg;
                    ang -= Camera.main.transform.eulerAngles.y;
                    if (ang < 0f)
                    {
                        ang += 360f;
                    }
                    // Sectors are walked from role 0's actual bearing around the center, one
                    // _perAngle step per index, so the match relies on the roles standing at their
                    // slots. Sector i spans half a sector either side of that bearing.
                    float ang1 = Mathf.Atan2(_roles[0].z - _so.z, _roles[0].x - _so.x) * Mathf.Rad2Deg;
                    bool find = false;
                    for (int i = 0; i < _roles.Count; i++)
                    {
                        float minAngle = ang1 - _halfPerAngle * Mathf.Rad2Deg;
                        float maxAngle = ang1 + _halfPerAngle * Mathf.Rad2Deg;
                        if (IsAngleInArea(ang, minAngle, maxAngle))
                        {
                            _leaderIndex = i;
                            _leaderAngle = ang;
                            find = true;
                            break;
                        }
                        else
                        {
                            ang1 += _perAngle * Mathf.Rad2Deg;
                        }
                    }
                    // If no sector matches, an error is logged and the previous _leaderIndex is
                    // kept, although the state is already 1.
                    if (!find)
                    {
                        GI.LogError("没有找到主导角色!!!!!!");
                    }
                    _leaderRole = _roles[_leaderIndex];
                    break;
            }
        }

        /// <summary>
        /// 判断某个角度是否处于区域
        /// </summary>
        /// <param name="angle">目标角度</param>
        /// <param name="minAngle">区域内最小角度</param>
        /// <param name="maxAngle">区域内最大角度</param>
        private bool IsAngleInArea(float angle, float minAngle, float maxAngle)
        {
            // 转换角度为0~360
            angle = ConvertAngleFrom0To360(angle);
            minAngle = ConvertAngleFrom0To360(minAngle);
            maxAngle = ConvertAngleFrom0To360(maxAngle);
            // When the wrapped minimum exceeds the maximum, the range crosses 0°. For min -30 and
            // max 30, min becomes 330, so an angle of 10 passes through the second test (10 <=
            // 30).
            if (minAngle < maxAngle)
            {
                return (angle >= minAngle && angle <= maxAngle);
            }
            else
            {
                return (angle >= minAngle || angle <= maxAngle);
            }
        }

        /// <summary>
        /// 将角度强制转换成0到360
        /// </summary>
        private float ConvertAngleFrom0To360(float angle)
        {
            // Whole turns are added or taken away one at a time: -30 becomes 330, 370 becomes 10,
            // and 360 itself is left as it is.
            while (angle < 0)
            {
                angle += 360;
            }
            while (angle > 360)
            {
                angle -= 360;
            }
            return angle;
        }

        public void OnEndMove()
        {
            // Only the animations stop here; while the state is 1 or 2, Update then walks the
            // roles back to their slots.
            _isMoving = false;
            for (int i = 0; i < _animators.Count; i++)
            {
                _animators[i].Move(0f, 0f);
            }
        }

        public void Stop()
        {

        }

        /// <summary>
        /// The per-role lists are cleared together so they stay index-aligned; the state and leader
        /// fields keep their values.
        /// </summary>
        public void ClearAll()
        {
            _ccs.Clear();
            _roles.Clear();
            _animators.Clear();
            _speeds.Clear();
            _returnDirs.Clear();
            _returnPoses.Clear();
        }
    }
}
