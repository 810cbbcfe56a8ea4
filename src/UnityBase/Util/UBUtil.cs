// The project's own framework (UnityBase utilities).
using UnityEngine;

namespace UnityBase.Util
{
    public class UBUtil
    {
        public bool isGameEnv;
        // Scratch values that callers fill in place (tv3.Set(...)) to avoid allocations.
        public Vector3 tv3;
        public Quaternion tqt;

        public UBUtil(bool isGameEnv)
        {
            this.isGameEnv = isGameEnv;
        }

        /// <summary>
        /// An int from the stored settings, or def when the key is not there.
        /// </summary>
        public int GetInt32(string key, int def)
        {
            return PlayerPrefs.GetInt(key, def);
        }

        /// <summary>
        /// The first T on an object named name: anywhere below go (inactive ones too) when
        /// searchChildren, else on a direct child only.
        /// </summary>
        public T FindChild<T>(GameObject go, string name, bool searchChildren) where T : Component
        {
            if (go == null)
            {
                return null;
            }
            if (!searchChildren)
            {
                Transform child = go.transform.Find(name);
                return child != null ? child.GetComponent<T>() : null;
            }
            foreach (T comp in go.GetComponentsInChildren<T>(true))
            {
                if (comp.gameObject.name == name)
                {
                    return comp;
                }
            }
            return null;
        }

        /// <summary>
        /// Server directions are radians; the client's are euler degrees around y in [0, 360).
        /// </summary>
        public float Angle2Server(float eulerY)
        {
            return Angle2Client(eulerY) * Mathf.Deg2Rad;
        }

        public float Angle2Client(float degree)
        {
            degree %= 360f;
            return degree < 0 ? degree + 360f : degree;
        }
    }
}
