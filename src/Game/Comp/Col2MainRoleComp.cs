/*
 * An invisible trigger zone that runs a callback whenever the main role's render object enters it;
 * Init places and shapes the zone and SetCallback supplies the action.
 */
using System;
using UnityEngine;

namespace Game.Comp
{
    public class Col2MainRoleComp : MonoBehaviour
    {
        private Action _callback;

        /// <summary>
        /// 初始化 碰撞体
        /// </summary>
        /// <param name="pos">范围中心点</param>
        /// <param name="width">宽度或圆圈半径</param>
        /// <param name="height">0时表示圆圈</param>
        public void Init(Vector3 pos,float width,float height = 0)
        {
            this.transform.position = pos;
            // Both sizes positive gives a box of width x 10 x height, e.g. (4, 2) gives 4x10x2;
            // otherwise a sphere of radius width, e.g. (3) or (3, 0) gives radius 3.
            if (width > 0f && height > 0f)
            {
                var bCol = gameObject.AddComponent<BoxCollider>();
                bCol.center = Vector3.zero;
                bCol.size = new Vector3(width,10,height);
                bCol.isTrigger = true;
            }
            else
            {
                var sCol = gameObject.AddComponent<SphereCollider>();
                sCol.radius = width;
                sCol.isTrigger = true;
            }
            var rigBody = gameObject.AddComponent<Rigidbody>();
            rigBody.useGravity = false;
        }

        public void SetCallback(Action callback)
        {
            this._callback = callback;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Any other collider entering is ignored, as is every entry while no main role exists.
            if (GI.soMgr.mainRole != null && GI.soMgr.mainRole.renderObject == other.gameObject)
            {
                if (_callback != null)
                    _callback();
            }
        }
    }
}
