/*
 * Sizes a centred UI graphic so it covers the canvas while keeping the nativeSizeX by nativeSizeY
 * aspect of the art. Resize compares the screen aspect with the CanvasScaler reference aspect and
 * its match setting to choose a width or a height, then derives the other side from the native
 * ratio. It runs once in Awake and again whenever UIRoot raises ResizeCallback. Both Resize and
 * OnEnable put the object back at world x and y zero.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

[RequireComponent(typeof(RectTransform))]
public class FullScreen : MonoBehaviour
{
    //美术效果完美匹配的输出分辨率 width
    [SerializeField]
    private int nativeSizeX = 1024;

    //美术效果完美匹配的输出分辨率 height
    [SerializeField]
    private int nativeSizeY = 2048;

    private RectTransform _rt;
    private MaskableGraphic _graphic;

    private void Awake()
    {
        _rt = GetComponent<RectTransform>();
        _graphic = GetComponent<MaskableGraphic>();
        //使用中心锚点
        _rt.anchorMin = Vector2.one * 0.5f;
        _rt.anchorMax = Vector2.one * 0.5f;
        _rt.pivot = Vector2.one * 0.5f;
        // The callback is removed again in OnDestroy, so a destroyed object is not called back.
        UIRoot.ResizeCallback += Resize;
        Resize();
    }

    private void OnEnable()
    {
        _rt.position = new Vector3(0.0f, 0.0f, _rt.position.z); //重置位置
    }

    private void OnDestroy()
    {
        UIRoot.ResizeCallback -= Resize;
    }

    private void Resize()
    {
        // An object without a MaskableGraphic keeps its size.
        if (_graphic == null)
        {
            return;
        }

        CanvasScaler cs = UIRoot.Instance.canvasScaler;
        Vector2 realResolution = cs.referenceResolution;
        float referenceAspect = realResolution.x / realResolution.y; //参考分辨率比例 『对应你为游戏设定的分辨率』
        //以屏幕宽为依据
        float screenAspect = Screen.width / (Screen.height * 1.0f);
        float newX = 0.0f;
        float newY = 0.0f;
        // Example with a 1080 by 1920 reference: a 1536 by 2048 screen (aspect 0.75, above 0.5625)
        // with match 0 gives width 1080 and height 1080 * 2048 / 1024 = 2160.
        if (screenAspect > referenceAspect) //屏幕宽高比大于参考宽高比
        {
            //屏幕相对更宽 那么直接可以确定图片宽度
            if (cs.matchWidthOrHeight <= 0.5f)
            {
                //按照宽度适配
                newX = realResolution.x;
            }
            else
            {
                //按照高度适配
                newX = realResolution.y * screenAspect;
            }

            newY = newX * nativeSizeY / nativeSizeX;
        }
        else if (screenAspect < referenceAspect) //屏幕宽高比小于参考宽高比 『ipad 4:3 iphone 16:9』
        {
            // Example with the same reference: a 1080 by 2400 screen (aspect 0.45) with match 0
            // gives height 1080 / 0.45 = 2400. That is above 2048, so it stays, and the width
            // becomes 2400 * 1024 / 2048 = 1200.
            if (cs.matchWidthOrHeight == 0.0f)
            {
                //屏幕相对更长 按照宽度适配 那么高度可以比参考高度大 比如 ipad
                newY = realResolution.x * (1.0f / screenAspect); //按照宽度等比例放大后的结果，该结果比参考的高度大
                if (newY < nativeSizeY)
                {
                    //如果小于原素材尺寸 设为素材尺寸 保证背景素材完全适配不会拉伸
                    newY = nativeSizeY;
                }
            }
            else
            {
                //按照高度适配元素大小，图片显示会出现左右空区域
                newY = nativeSizeY;
            }

            newX = newY * nativeSizeX / nativeSizeY;
        }
        else //屏幕宽高比等于参考宽高比 直接铺满 ipad
        {
            newX = realResolution.x;
            newY = newX * nativeSizeY / nativeSizeX;
        }

        //设置最终的大小
        _rt.sizeDelta = new Vector2(newX, newY);
        //重置位置
        _rt.position = new Vector3(0.0f, 0.0f, _rt.position.z);
    }
}
