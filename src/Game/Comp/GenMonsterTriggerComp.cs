/*
 * Acts as a trigger zone that reports when the main role enters, leaves, or stays inside for
 * interactiveTime seconds. The enter and exit callbacks start and cancel a timer held in
 * _startTime. Update fires the completion event once and then destroys the object.
 */
using UnityBase.Event;
using UnityEngine;

namespace Game.Comp
{
    public class GenMonsterTriggerComp : MonoBehaviour
    {
        private int _triggerID;
        private float _interactiveTime;
        private bool _isComplete;
        private float _startTime;

        public void Init(int triggerID, float interactiveTime, Vector3 pos, float width, float height=0)
        {
            _triggerID = triggerID;
            _interactiveTime = interactiveTime;
            transform.position = pos;

            // A box is built only when both sizes are positive, spanning width on X, height on Z
            // and 10 on Y; otherwise a sphere of radius width is used.
            if(width>0 && height>0)
            {
                var boxCollider = gameObject.AddComponent<BoxCollider>();
                boxCollider.center = Vector3.zero;
                boxCollider.size = new Vector3(width, 10, height);
                boxCollider.isTrigger = true;
            } else
            {
                var sphereCollider = gameObject.AddComponent<SphereCollider>();
                sphereCollider.radius = width;
                sphereCollider.isTrigger = true;
            }

            // Unity raises trigger callbacks only when a Rigidbody is involved, and gravity is
            // turned off so the zone stays in place.
            var rigidBody = gameObject.AddComponent<Rigidbody>();
            rigidBody.useGravity = false;
        }

        private void Update()
        {
            // Entering at 3s with interactiveTime 2 completes at 5s, unless an exit first resets
            // _startTime to zero.
            if(_startTime > 0 && Time.time-_startTime >= _interactiveTime && !_isComplete)
            {
                _isComplete = true;
                GI.evtMgr.Event(EvtEnum.GEN_MONSTER_TRIGGER_COMPLETE, _triggerID);
                DestroyImmediate(gameObject);
            }
        }

        void OnTriggerEnter(Collider other)
        {
            //player进来
            if (GI.soMgr.mainRole != null && GI.soMgr.mainRole.renderObject == other.gameObject)
            {
                _startTime = Time.time;
                GI.evtMgr.Event(EvtEnum.GEN_MONSTER_TRIGGER_START, _triggerID);
            }
        }

        void OnTriggerExit(Collider other)
        {
            //player离开
            if (GI.soMgr.mainRole != null && GI.soMgr.mainRole.renderObject == other.gameObject)
            {
                _startTime = 0;
                GI.evtMgr.Event(EvtEnum.GEN_MONSTER_TRIGGER_BREAK, _triggerID);
            }
        }
    }
}
