/*
 * Shows a trail of pooled model markers along the navigation path from the scene object to a
 * target Transform. The NavMeshAgent is created with zero speed, so it only computes paths and
 * does not move the object. Each Update parks every marker far away, re-plans to the target,
 * subdivides the path corners at a fixed spacing and places one marker per point. Reaching within
 * 0.1 of the target ends the trail. Init must supply the spacing, height offset and model URL
 * before markers are created, and Stop returns the markers to the object pool.
 */
using System.Collections.Generic;
using Debugger;
using SceneBase.Components;
using SceneBase.SceneObjects;
using UnityEngine;
using UnityEngine.AI;
using UnityBase.Event;

namespace Game.Comp
{
    public class PathGuideComp : FrameComponent
    {
        private SceneObject _so;
        private NavMeshAgent _agent;
        private Transform _target;
        private string _url;
        private List<Vector3> _path = new List<Vector3>();
        private List<ModelObject> _showGos = new List<ModelObject>();
        /// <summary>
        /// Spacing between markers along each path segment; Init replaces it.
        /// </summary>
        private float _intervalDis = 1.3f;
        private float _offsetY;

        public PathGuideComp()
        {
            compName = "PathGuideComp";
            frameRate = 12;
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
            _so.evtCtrl.On(model.ModelEventID.OnMainBodyAttached, OnMainBodyAttached);
        }

        public override void Removed()
        {
            _so.evtCtrl.Off(model.ModelEventID.OnMainBodyAttached, OnMainBodyAttached);
            
            _so = null;
            _agent = null;
            _target = null;
            _path.Clear();
            // Stop runs after _so is cleared; it uses only the marker list and the pool.
            Stop();
            base.Removed();
        }

        public override void Dispose()
        {
            // The lists are nulled here, so Stop and Update must not run after Dispose.
            _path = null;
            _showGos = null;
            base.Dispose();
        }

        private void OnMainBodyAttached(object value, object attachParam)
        {
            InitAfterLoaded();
        }

        private void InitAfterLoaded()
        {
            var c = _so.mainBody.GetComponent<CapsuleCollider>();
            _so.radius = c.radius;
            // An agent created earlier is kept instead of being reconfigured.
            if (_agent == null)
            {
                _agent = _so.GetAddUComp<NavMeshAgent>();
                _agent.isStopped = false;
                _agent.radius = _so.radius;
                _agent.height = 1;
                _agent.speed = 0;
                _agent.avoidancePriority = 0;
                _agent.stoppingDistance = 0.01f;
            }
        }

        public void Init(float d, float offsetY,string url)
        {
            _intervalDis = d;
            _offsetY = offsetY;
            _url = url;
        }

        public void SetTarget(Transform t)
        {
            if (t == null) return;
            _target = t;
            // Requires the agent, which exists only after the main body has loaded.
            _agent.SetDestination(_target.position);
        }

        public override void Update()
        {
            if (_target == null) return;

            // Markers are parked at x = 10000 every tick, so any that a shorter path leaves unused
            // stay out of view.
            foreach (var t in _showGos)
            {
                t.x = 10000f;
            }
            
            // On arrival the target is dropped, but the markers stay in the list, parked, until
            // Stop.
            if (Vector3.Distance(_so.position, _target.position) <= 0.1f)
            {
                _target = null;
                return;
            }

            {
                _agent.SetDestination(_target.position);

                _path.Clear();
                _path.AddRange(_agent.path.corners);
                if (_path.Count >= 2)
                {
                    List<Vector3> p = new List<Vector3>();
                    // Walks segments from last to first. Each segment gets floor(length / spacing)
                    // evenly spaced points measured from its earlier corner; a 3.0 segment at
                    // spacing 1.3 yields points at 1.3 and 2.6.
                    for (int i = _path.Count - 1; i >= 1; i--)
                    {
                        var c = Mathf.FloorToInt(Vector3.Distance(_path[i], _path[i - 1]) / _intervalDis);
                        Vector3 d = (_path[i] - _path[i - 1]).normalized;
                        for (int j = 0; j < c; j++)
                        {
                            p.Add(_path[i - 1] + (j + 1) * _intervalDis * d);
                        }
                    }

                    // The extra points go after the corners, so _path holds the corners first and
                    // the subdivision points after them, not in route order.
                    _path.AddRange(p);
                }

                // One marker is needed per point except index 0, the path's first corner. The list
                // only grows here, and surplus markers remain parked.
                if (_showGos.Count < _path.Count - 1)
                {
                    for (int i = 0, count = _path.Count - 1 - _showGos.Count; i < count; i++)
                    {
                        var mo = GetMo();
                        _showGos.Add(mo);
                    }
                }

                // Index 0 is skipped, and markers are filled from the list's end, so _showGos[0]
                // takes the last point.
                for (int i = _path.Count - 1, j = 0; i >= 1; i--, j++)
                {
                    var s = _showGos[j];
                    s.position = _path[i];
                    s.y += _offsetY;
                }
            }
        }

        ModelObject GetMo()
        {
            // Takes a pooled model object, gives it the guide's URL and parks it out of view until
            // it is placed.
            var m = GI.soMgr.GetFreeObj<ModelObject>();
            m.needRecycleRes = true;
            m.Init();
            m.SetModelUrl(_url);
            m.x = 10000f;
            return m;
        }

        public void Stop()
        {
            _target = null;
            foreach (var t in _showGos)
            {
                GI.soMgr.RecycleObj(t);
            }

            _showGos.Clear();
        }
    }
}
