/*
 * Pooled record tying a renderer to a named material and a front flag; ResetData clears the name,
 * material and flag for reuse.
 */
using UnityEngine;
using UnityBase.ObjPool;

namespace Game.Comp
{
    public class MatCtrlData : RecyclableObj
    {
        public Renderer renderer;
        public string name;
        public Material mat;
        public bool bFront;

        // 复位数据
        public override void ResetData()
        {
            name = string.Empty;
            mat = null;
            bFront = false;
            base.ResetData();
        }
    }
}
