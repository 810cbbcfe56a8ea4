/*
 * Singleton component on the root UI canvas. Awake publishes the instance, sets the CanvasScaler
 * to match width, caches the canvas, its RectTransform and its camera, and keeps the object across
 * scene loads. ScreenAdapt stretches each direct child to fill the root minus per-side insets,
 * then raises the static ResizeCallback. GetScreenRatio and the size properties read the cached
 * RectTransform, so they need Awake to have run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ui 根
/// </summary>
public class UIRoot : MonoBehaviour {
	/// <summary>
	/// Set by the most recent Awake; null before any UIRoot has awoken.
	/// </summary>
	public static UIRoot Instance { get { return m_Instance; } }
	private static UIRoot m_Instance = null;

    [HideInInspector]
    public CanvasScaler canvasScaler { get; private set; }

    public Transform uiFloatRoot;
    public Transform lowRoot;
    /// <summary>
    /// ui根节点
    /// </summary>
    public Transform normalRoot;
    public Transform popRoot;
    public Transform tipsRoot;

    /// <summary>
    /// 摄像机
    /// </summary>
    public Camera UICamera { get; private set; }

    /// <summary>
    /// ui组件
    /// </summary>
    [HideInInspector]
    public Canvas rootCanvas;
    RectTransform _rootRt;

    void Awake() {

        m_Instance = this;

        // Runs before rootCanvas is assigned, which is fine because it only uses the CanvasScaler.
        InitCanvasData();

        rootCanvas = GetComponent<Canvas>();
        _rootRt = rootCanvas.GetComponent<RectTransform>();
        UICamera = rootCanvas.worldCamera;
        DontDestroyOnLoad(this);
    }
    float lastWidth;
    float lastHeight;
    public static event System.Action ResizeCallback;
    
    void InitCanvasData()
    {
        canvasScaler = gameObject.GetComponent<CanvasScaler>();
        // Screen size is captured once here and nothing in this class updates it, so screenRatio
        // reflects the startup size.
        lastHeight = Screen.height;
        lastWidth = Screen.width;
        FixMatch();
    }

    void FixMatch()
    {
        if (canvasScaler == null)
            return;
        
        // 0 makes the scaler match width only.
        canvasScaler.matchWidthOrHeight = 0;
    }


    /// <summary>
    /// A 1920 by 1080 screen gives about 1.78.
    /// </summary>
    public float screenRatio { get { return lastWidth * 1f / lastHeight; } }


    public Vector4 ltrb;
    public void ScreenAdapt(Vector4 ltrb)
    {
        this.ltrb = ltrb;
        for (int i = 0; i < transform.childCount; i++)
        {
            var go = transform.GetChild(i);
            RectTransform rt = go.GetComponent<RectTransform>();
            if (rt != null)
            {
                rt.anchorMin = Vector2.zero;
                rt.anchorMax = Vector2.one;
                // ltrb is left, top, right, bottom: offsetMin takes (left, bottom) and offsetMax
                // takes (-right, -top), so (10, 20, 0, 0) insets the child 10 from the left and 20
                // from the top.
                rt.offsetMin = new Vector2(ltrb.x, ltrb.w);
                rt.offsetMax = new Vector2(-ltrb.z, -ltrb.y);
            }
        }
        // Listeners run after every direct child has been re-anchored.
        if (ResizeCallback != null)
            ResizeCallback();
    }
    /// <summary>
    /// 获取UI根节点的缩放比例
    /// </summary>
    /// <returns></returns>
    public float GetScreenRatio() {
        // Stays 0 when matchWidthOrHeight is neither exactly 0 nor 1. With the match that FixMatch
        // sets, a root 1080 units high on a 2160-pixel screen gives 0.5.
        float ratio = 0;
        Rect rootRect = _rootRt.rect;
        if (canvasScaler.matchWidthOrHeight == 1)
        {
            ratio = rootRect.width / Screen.width;
        }
        else if (canvasScaler.matchWidthOrHeight == 0)
        {
            ratio = rootRect.height / Screen.height;
        }
        return ratio;
    }

    public float uiHeight
    {
        // Size in canvas units, after the scaler has been applied.
        get { return _rootRt.rect.height; }
    }
    public float uiWidth
    {
        get { return _rootRt.rect.width; }
    }
}
