/*
 * Static helpers for Unity objects and UI: creating GameObjects with a reset local transform,
 * toggling active state and layers down a hierarchy, XZ-plane and path distances, world and screen
 * to canvas coordinates, adding Canvas or Selectable components, recursive child lookup, and
 * swapping a shared gray material on Graphics. SaveJson writes its file on a new thread. The
 * one-argument coordinate helpers and CheckPosInRect read UIRoot.Instance.rootCanvas. SetGray
 * relies on SetGrayShader having set the gray material first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Threading;
using System.Collections.Generic;

public class MyUnity
{

	//创建空的对象
	public static GameObject CreateNewObject(string name, Transform parent = null)
	{
		// Null or empty names fall back to a default name.
		name = string.IsNullOrEmpty(name) ? "NewObject" : name;
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the scene root. The local reset afterwards places it
		// at the parent's origin with identity rotation and unit scale.
		go.transform.SetParent(parent);
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static bool IsNull(Object go)
	{
		// Object here is UnityEngine.Object, whose equality operator also reports destroyed
		// objects as null.
		return go == null;
	}

	//存json数据
	private static Thread m_saveThread;
	/// <summary>
	/// Holds the path of the most recent SaveJson call, which SaveJson also returns.
	/// </summary>
	public static string pathA = "";
	/// <summary>
	/// The write runs on a background thread, so the file may not exist yet when this returns. The
	/// path is relative to dataPathBase and is handed to the thread with its json, so a later call
	/// cannot change it. File.CreateText overwrites an existing file.
	/// </summary>
	public static string SaveJson(string json, string path)
	{
		pathA = path;
		m_saveThread = new Thread(() => WriteJsonFile(json, path));
		m_saveThread.Start();
		return pathA;
	}
	static void WriteJsonFile(object json, string path)
	{
		StreamWriter sw = File.CreateText(GI.resMgr.loadCtrl.dataPathBase + "/" + path);
		sw.Write(json.ToString());
		sw.Flush();
		sw.Close();
	}

	public static void SetActive(GameObject go, bool value)
	{
		// Returns early on a null object or when the object is already in the requested state.
		if (go == null || go.activeSelf == value)
			return;
		go.SetActive(value);
	}

	public static void SetActive(Transform tran, bool value)
	{
		if (tran == null || tran.gameObject.activeSelf == value)
			return;
		tran.gameObject.SetActive(value);
	}


	public static void SetLayer(Transform root, string layerName)
	{
		SetLayer(root, LayerMask.NameToLayer(layerName));
	}

	public static void SetLayer(GameObject go, string layerName)
	{
		if (go == null || string.IsNullOrEmpty(layerName))
			return;
		// Returns early on a null object or an empty layer name; the Transform overload above does
		// neither check.
		SetLayer(go.transform, LayerMask.NameToLayer(layerName));
	}
	public static void SetLayer(Transform root, int layer)
	{
		// Depth-first: sets the root, then every descendant, including inactive children, since
		// childCount counts them.
		root.gameObject.layer = layer;
		for (int i = 0; i < root.childCount; i++)
			SetLayer(root.GetChild(i), layer);
	}
	public static void SetLayer(GameObject go, int layer)
	{
		if (go == null)
			return;
		SetLayer(go.transform, layer);
	}

	/// <summary>
	/// 计算两点位置之间距离的平方(不算高度)
	/// </summary>
	/// <param name="v1"></param>
	/// <param name="v2"></param>
	/// <returns></returns>
	public static float ComputeVector3Sqr(Vector3 v1, Vector3 v2)
	{
		// Drops y, so (0,5,0) and (3,0,4) give 9 + 16 = 25; compare the result against a squared
		// radius to skip the square root.
		return ((v1.x - v2.x) * (v1.x - v2.x)) + ((v1.z - v2.z) * (v1.z - v2.z));
	}
    /// <summary>
    /// 计算给出的路点路径的长度
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static float ComputePathV3Dis(List<Vector3> path)
    {
        if (path == null)
        {
            return 0;
        }

        float dis = 0;
        // Sums segment lengths from the last point back: (0,0,0), (3,0,4), (3,0,10) gives 6 + 5 =
        // 11. Fewer than two points give 0.
        for (int i = path.Count - 1; i > 0; i--)
        {
            dis += Vector3.Distance(path[i], path[i - 1]);
        }

        return dis;
    }

    public static string SubString(string str, int startIndex, int length = -1)
    {
        // Returns null for a null string or for a start at or past the end. A length of zero or
        // less takes the rest, so ("abcdef", 2) gives "cdef".
        if (str == null || startIndex >= str.Length)
            return null;
        if (length > 0)
            return str.Substring(startIndex, length);
        else
            return str.Substring(startIndex);
    }
    #region UI
    public static string GetMailContent(string content)
    {
        if (content == null)
            return "";
        // Prefixes the first line, and each line after a newline, with the same indent.
        content = content.Replace("\n", "\n　　");
        return "　　" + content;
    }

    /// <summary>
    /// 世界坐标转换成UI坐标（这里是UI根节点的坐标）
    /// </summary>
    /// <param name="wPos">目标物体的世界坐标</param>
    /// <returns></returns>
    public static Vector2 WorldToUIPos(Vector3 wPos)
    {
        return WorldToUIPos(wPos, UIRoot.Instance.rootCanvas);
    }

    public static Vector2 WorldToUIPos(Vector3 wPos, Canvas canvas)
    {
        // World to screen goes through Camera.main, then screen to canvas goes through the
        // canvas's own camera; the result is local to the canvas's RectTransform.
        return ScreenToUIPos(Camera.main.WorldToScreenPoint(wPos), canvas);
    }

    /// <summary>
    /// 转换为Canvas坐标
    /// </summary>
    /// <param name="wPos"></param>
    /// <returns></returns>
    public static Vector2 ScreenToUIPos(Vector3 wPos)
    {
        return ScreenToUIPos(wPos, UIRoot.Instance.rootCanvas);
    }

    public static Vector2 ScreenToUIPos(Vector3 wPos, Canvas canvas)
    {
        Vector2 v2TmpPos = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, wPos,
            canvas.worldCamera, out v2TmpPos);
        //这个函数的返回值是ture/false 就是表示函数执行是否成功。
        return v2TmpPos;
    }


    //判断鼠标位置是否在区域中
    public static bool CheckPosInRect(RectTransform rectTransform, Vector3 pos)
    {
        // Always tests with the root canvas's camera, whichever canvas holds rectTransform.
        return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, pos, UIRoot.Instance.rootCanvas.worldCamera);
    }
    public static Vector3 ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
    {
        // Returns the same point it writes to worldPoint.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint);
        return worldPoint;
    }

    //创建界面绘制深度
    public static void CreateCanvas(GameObject go, int sortingOrder, bool addCanvasGroup)
    {
        if (go == null) return;
        Canvas c = go.GetComponent<Canvas>();
        // The raycaster and the optional CanvasGroup are added only together with a new Canvas; an
        // existing Canvas only gets its sorting settings updated.
        if (c == null)
        {
            c = go.AddComponent<Canvas>();
            go.AddComponent<GraphicRaycaster>();
            if (addCanvasGroup)
                go.AddComponent<CanvasGroup>();
            
        }
        // overrideSorting makes a nested canvas use its own sortingOrder instead of its parent's.
        c.overrideSorting = true;
        c.sortingOrder = sortingOrder;
        c.additionalShaderChannels = AdditionalCanvasShaderChannels.TexCoord1;
    }

    public static void CreateSelectable(GameObject go)
    {
        Selectable s = go.GetComponent<Selectable>();
        if (s == null)
        {
            s = go.AddComponent<Selectable>();
        }
        // Reuses an existing Selectable and turns off its transition, so it shows no visual state
        // change.
        s.transition = Selectable.Transition.None;
    }


    /// <summary>
    /// 根据path寻找child结点，返回相应的类型
    /// </summary>
    public static Component FindChildComponent(GameObject go, string name, string typeName)
    {
        Transform t = FindChild(go.transform, name);
        if (t != null)
        {
            // typeName is resolved by GetComponent(string), which matches the component type's
            // name.
            return t.GetComponent(typeName);
        }
        return null;
    }

    public static Component FindChildComponent(Component c, string name, string typeName)
    {
        Transform t = FindChild(c.transform, name);

        if (t != null)
        {
            return t.GetComponent(typeName);
        }
        return null;
    }

    public static Component FindChildComponentByType(GameObject go, string name, System.Type type)
    {
        Transform t = FindChild(go.transform, name);
        if (t != null)
        {
            return t.GetComponent(type);
        }
        return null;
    }

    public static Component FindChildComponentByType(Component c, string name, System.Type type)
    {
        Transform t = FindChild(c.transform, name);

        if (t != null)
        {
            return t.GetComponent(type);
        }
        return null;
    }


    /// <summary>
    /// 根据name 在transform下方寻找节点，如果存在则直接返回，如果不存在则递归每个子节点
    /// </summary>
    /// <param name="t"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static Transform FindChild(Transform t, string name)
    {
        //优先寻找一层子节点
        Transform trans = t.Find(name);
        if (trans != null)
        {
            return trans;
        }
        //否则递归寻找子节点
        int count = t.childCount;
        // Find has already tried direct children or a path. Each child's subtree is then searched
        // in order, so a deep match under an earlier sibling wins over a shallower one under a
        // later sibling.
        for (int i = 0; i < count; i++)
        {
            Transform trans1 = FindChild(t.GetChild(i), name);
            if (trans1 != null)
            {
                return trans1;
            }
        }
        return null;
    }

    public static Transform FindChild(GameObject go, string name)
    {
        return FindChild(go.transform, name);
    }

    /// <summary>
    /// Shared gray material; it stays null until SetGrayShader runs.
    /// </summary>
    private static Material _grayMat = null;
    //设置物体的灰态
    public static void SetGray(GameObject go, bool gray, bool applyChildren)
    {
        ProcessMaterial(go, applyChildren, haveMaterialComponent =>
        {
            if (gray)
            {
                // Only graphics on their default material are grayed, so custom materials are left
                // alone. Ungraying resets only graphics that hold _grayMat, and null makes Graphic
                // use its default material again.
                if (haveMaterialComponent.material == haveMaterialComponent.defaultMaterial)
                {
                    haveMaterialComponent.material = _grayMat;
                }
            }
            else
            {
                if (haveMaterialComponent.material == _grayMat)
                {
                    haveMaterialComponent.material = null;
                }
            }
        });
    }
    //不能直接声明Shader字符串，在其他平台gpu可能找不到
    public static void SetGrayShader(Shader shader)
    {
        // Creates a new Material on each call; graphics grayed with an earlier one are no longer
        // matched when ungraying.
        _grayMat = new Material(shader);
    }

    private static void ProcessMaterial(GameObject go, bool applyChildren,
        OnGameobjectProcess delegateFunc)
    {

        if (applyChildren)
        {
            // includeInactive is true, so inactive children are processed too.
            Graphic[] renders = go.GetComponentsInChildren<Graphic>(true);
            for (int i = 0; i < renders.Length; ++i)
            {
                delegateFunc(renders[i]);
            }
        }
        else
        {
            Graphic com = go.GetComponent<Graphic>();
            // Uses Unity's bool conversion, which is false for missing or destroyed components.
            if (com)
            {
                delegateFunc(com);
            }
        }
    }

    private delegate void OnGameobjectProcess(Graphic haveMaterialComponent);



    #endregion

}
