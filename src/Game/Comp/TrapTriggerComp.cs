/*
 * Reports scene objects entering and leaving a trap area to the trap's own scene object. Init
 * builds a box or sphere trigger volume with a gravity-free Rigidbody so that trigger messages
 * arrive. Each callback maps the collider back to a scene object and raises an event on _so's
 * event controller with that object's id.
 */
using SceneBase;
using SceneBase.SceneObjects;
using UnityBase.Event;
using UnityEngine;

namespace Game.Comp
{
    public class TrapTriggerComp : MonoBehaviour
    {
        private SceneObject _so;

        public void Init(SceneObject so, Vector3 pos, float width, float height = 0f)
        {
            _so = so;
            this.transform.position = pos;
            // When both sizes are positive the volume is a box, width by height and 10 units tall;
            // otherwise it is a sphere of radius width.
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
            Rigidbody rigidbody = this.gameObject.AddComponent<Rigidbody>();
            rigidbody.useGravity = false;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Colliders for which GetObjByMainBody returns no scene object are ignored.
            SceneObject so = GI.soMgr.GetObjByMainBody(other.gameObject);
            if (so != null)
            {
                _so.evtCtrl.Event(EvtEnum.TRAP_TRIGGER_ENTER, so.id);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            SceneObject so = GI.soMgr.GetObjByMainBody(other.gameObject);
            if (so != null)
            {
                _so.evtCtrl.Event(EvtEnum.TRAP_TRIGGER_EXIT, so.id);
            }
        }
    }
}
