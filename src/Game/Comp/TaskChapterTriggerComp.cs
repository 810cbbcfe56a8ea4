/*
 * Marks a task area that the main role must stay inside for a set time. Init builds a trigger
 * volume on this GameObject. Entering starts a timer and raises a start event; leaving early
 * resets the timer and raises a break event. Staying for the interactive time raises a complete
 * event and destroys the object.
 */
using UnityBase.Event;
using UnityEngine;

namespace Game.Comp
{
    public class TaskChapterTriggerComp : MonoBehaviour
    {
        private int _triggerID;
        private float _interactiveTime;
        private bool _isComplete;
        private float _startTime;

        public void Init(int triggerID, float interactiveTime, Vector3 pos, float width, float height = 0f)
        {
            _triggerID = triggerID;
            _interactiveTime = interactiveTime;
            this.transform.position = pos;
            // When both sizes are positive the volume is a box, width by height on the ground
            // plane and 10 units tall; otherwise it is a sphere of radius width.
            if (width > 0f && height > 0f)
            {
                BoxCollider col = this.gameObject.AddComponent<BoxCollider>();
                col.center = Vector3.zero;
                col.size = new Vector3(width, 10f, height);
                col.isTrigger = true;
            }
            else
            {
                SphereCollider col = this.gameObject.AddComponent<SphereCollider>();
                col.radius = width;
                col.isTrigger = true;
            }
            // Unity sends trigger messages only when a Rigidbody takes part in the contact;
            // gravity is turned off so the volume does not fall.
            Rigidbody rigidbody = this.gameObject.AddComponent<Rigidbody>();
            rigidbody.useGravity = false;
        }

        private void Update()
        {
            // A zero _startTime means the main role is outside the area, and _isComplete limits
            // the complete event to one firing.
            if (_startTime > 0f && Time.time - _startTime >= _interactiveTime && _isComplete == false)
            {
                _isComplete = true;
                GI.evtMgr.Event(EvtEnum.TASK_TRIGGER_COMPLETE, _triggerID);
                DestroyImmediate(gameObject);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (GI.soMgr.mainRole != null &&
                GI.soMgr.mainRole.renderObject == other.gameObject)
            {
                // Re-entering restarts the timer from the current time.
                _startTime = Time.time;
                GI.evtMgr.Event(EvtEnum.TASK_TRIGGER_START, _triggerID);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (GI.soMgr.mainRole != null &&
                GI.soMgr.mainRole.renderObject == other.gameObject)
            {
                _startTime = 0f;
                GI.evtMgr.Event(EvtEnum.TASK_TRIGGER_BREAK, _triggerID);
            }
        }
    }
}
