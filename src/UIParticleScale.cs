/*
 * Scales every ParticleSystem under this object, inactive ones included, by the screen aspect
 * divided by a 1024 by 2048 design aspect. The scales are recorded in Awake and the scaling is
 * applied in Start.
 */
using System.Collections.Generic;
using UnityEngine;

//根据屏幕宽高比缩放子节点中的粒子
public class UIParticleScale : MonoBehaviour
{
    List<ScaleData> scaleDatas;

    void Awake()
    {
        scaleDatas = new List<ScaleData>();

        //记录所有粒子的初始缩放
        foreach (ParticleSystem ps in transform.GetComponentsInChildren<ParticleSystem>(true))
        {
            scaleDatas.Add(new ScaleData { transform = ps.transform, beginScale = ps.transform.localScale });
        }
    }

    void Start()
    {
        float designWidth = 1024f;
        float designHeight = 2048f;
        float designRatio = designWidth / designHeight;            //设计分辨率宽高比
        float screenRatio = (float)Screen.width / (float)Screen.height; //屏幕宽高比

        foreach (ScaleData data in scaleDatas)
        {
            // Entries whose transform has been destroyed are skipped.
            if (data.transform != null)
            {
                // For example, a 1080 by 1920 screen gives 0.5625 / 0.5 = 1.125.
                float scale = screenRatio / designRatio;
                data.transform.localScale = data.beginScale * scale;
            }
        }
    }

    class ScaleData
    {
        public Transform transform;
        public Vector3 beginScale = Vector3.one;
    }
}
