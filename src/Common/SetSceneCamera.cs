/*
 * Sizes the attached camera once at start from the screen's height-to-width ratio, growing it
 * linearly on tall screens and fixing it otherwise.
 */
using Game.Util;
using UnityEngine;
namespace Common
{
    /// <summary>
    /// 设置场景摄像机
    /// </summary>
    public class SetSceneCamera : MonoBehaviour
    {
        private float height = 2048;
        private float width = 1024;
        private float baseRate = 2f;
        float screenRate;
        void Start()
        {
            // The float cast avoids integer division, which would truncate a ratio like 2.16 to 2.
            screenRate = Screen.height / (float)Screen.width;

            if (screenRate >= 2f)
            {
                // At ratio 2.5 this gives 10.25 + 0.5 * 5.2 = 12.85.
                gameObject.GetComponent<Camera>().orthographicSize = 10.25f + (screenRate - baseRate) * 5.2f;
            }
            else
            {
                //平板电脑高度最小为 10.3
                gameObject.GetComponent<Camera>().orthographicSize = 10.3f;
            }
        }
    }
}
