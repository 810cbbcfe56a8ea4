/*
 * A trigger sphere for a projectile that reports what it touches. Init adds the collider and a
 * gravity-free Rigidbody, and SetCallback arms it. Each trigger or collision contact on layer 9 is
 * turned into a scene object id for the creature callback, while layer 8 calls the ground
 * callback. Stop disarms the sphere and drops both callbacks.
 */
using System;
using UnityEngine;

namespace Game.Comp
{
    public class BulletColliderComp : MonoBehaviour
    {
        private static int GROUND_LAYER = 8;
        private static int CREATURE_LAYER = 9;

        private Action _hitGroundCallback;
        private Action<int> _hitCreatureCallback;
        private bool _isRun;
        public void Init(float r, float x,float y,float z)
        {
            var sCol = gameObject.AddComponent<SphereCollider>();
            sCol.radius = r;
            tmpV3.Set(x, y, z);
            sCol.center = tmpV3;
            sCol.isTrigger = true;   
            var rigBody = gameObject.AddComponent<Rigidbody>();
            rigBody.useGravity = false;
        }

        public void SetCallback(Action<int> hitCreatureCallback,Action hitGroundCallback)
        {
            this._hitCreatureCallback = hitCreatureCallback;
            this._hitGroundCallback = hitGroundCallback;
            _isRun = true;
        }

        private static Vector3 tmpV3;

        private void OnTriggerEnter(Collider other)
        {
            OnCol2Other(other.gameObject);
        }

        private void OnCollisionEnter(Collision collision)
        {
            OnCol2Other(collision.gameObject);
        }

        private void OnCol2Other(GameObject go)
        {
            if(!_isRun)
                return;
            if (go.layer == CREATURE_LAYER)
            {
                var so = GI.soMgr.GetObjByMainBody(go);
                if (so != null && _hitCreatureCallback != null)
                {
                    _hitCreatureCallback(so.id);
                }
            }else if(go.layer == GROUND_LAYER)
            {
                if(_hitGroundCallback != null)
                    _hitGroundCallback();
            }
        }

        public void Stop()
        {
            _hitCreatureCallback = null;
            _hitGroundCallback = null;
            _isRun = false;
        }
    }
}
