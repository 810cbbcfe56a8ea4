/*
 * Holds a pool name and a pooled flag as plain data, at most one per GameObject.
 */
using UnityEngine;

namespace SG
{
    /// <summary>
    /// 自身对象池标记脚本，可判断是否处于对象池中
    /// </summary>
    [DisallowMultipleComponent]
    [AddComponentMenu("")]
    public class PoolObject : MonoBehaviour
    {
        public string poolName;
        public bool isPooled;
    }
}
