/*
 * Extension methods that let GameObjects, Components, Behaviours and Transforms set and read
 * activity, hierarchy placement, transform values, layers, renderer order, UI color and
 * RectTransform layout, each in one call. Most overloads differ only in the receiver type and
 * reach the same Transform or RectTransform. The RectTransform helpers that check their cast
 * silently do nothing or return zero when the object has a plain Transform. Sizing goes through
 * SetSize or SetSizeWithParentSize, which turn a wanted width and height into sizeDelta by way of
 * the anchors, and the global position helpers add up local positions along the parent chain.
 * Layer and gray handling are passed on to MyUnity, and the lower-left rect reads UIRoot.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public static class UnityExtensions
{
    #region 激活
    public static void SetActive(this Component obj, bool value)
    {
        // Compares against activeSelf, the object's own flag, so the engine call is skipped when
        // the flag already matches, even if an inactive ancestor keeps the object hidden.
        if (obj.gameObject.activeSelf != value)
        {
            obj.gameObject.SetActive(value);
        }
    }
    public static bool IsActive(this GameObject go)
    {
        // Returns the object's own flag, not activeInHierarchy, so this is true for an object that
        // is hidden only because an ancestor is inactive.
        return go.activeSelf;

    }
    public static bool IsActive(this Component obj)
    {
        return obj.gameObject.activeSelf;
    }
    #endregion

    #region 父物体
    public static void SetParent(this GameObject go, Transform parent)
    {
        // Unity's single-argument SetParent keeps the world position, rotation and scale and
        // rewrites the local values to match; use the overload with worldPositionStays false to
        // keep the local values instead.
        go.transform.SetParent(parent);
    }

    public static void SetParent(this GameObject go, Transform parent, bool worldPositionStays)
    {
        go.transform.SetParent(parent, worldPositionStays);
    }
    /// <summary>
    /// These Behaviour overloads sit beside the GameObject ones; Transform already has its own
    /// SetParent.
    /// </summary>
    public static void SetParent(this Behaviour obj, Transform parent)
    {
        obj.transform.SetParent(parent);
    }

    public static void SetParent(this Behaviour obj, Transform parent, bool worldPositionStays)
    {
        obj.transform.SetParent(parent, worldPositionStays);
    }
    #endregion

    #region 位置相关
    public static void SetPosition(this GameObject go, float x, float y, float z)
    {
        // World-space position; for a child this differs from localPosition whenever any ancestor
        // is moved, rotated or scaled.
        go.transform.position = new Vector3(x, y, z);
    }

    public static void SetLocalPosition(this GameObject go, float x, float y, float z)
    {
        // Relative to the parent; for a root object it equals the world position.
        go.transform.localPosition = new Vector3(x, y, z);
    }

    public static void SetPosition(this Component obj, float x, float y, float z)
    {
        obj.transform.position = new Vector3(x, y, z);
    }

    public static void SetLocalPosition(this Component obj, float x, float y, float z)
    {
        obj.transform.localPosition = new Vector3(x, y, z);
    }
    #endregion           

    #region 旋转相关
    public static void SetRotation(this GameObject go, float x, float y, float z)
    {
        // Angles are Euler degrees turned into a quaternion, so reading rotation.eulerAngles back
        // can give an equivalent but differently written triple, e.g. -90 comes back as 270.
        go.transform.rotation = Quaternion.Euler(x, y, z);
    }

    public static void SetRotation(this Component obj, float x, float y, float z)
    {
        obj.transform.rotation = Quaternion.Euler(x, y, z);
    }

    public static void SetLocalRotation(this GameObject go, float x, float y, float z)
    {
        go.transform.localRotation = Quaternion.Euler(x, y, z);
    }

    public static void SetLocalRotation(this Component obj, float x, float y, float z)
    {
        obj.transform.localRotation = Quaternion.Euler(x, y, z);
    }
    #endregion

    #region 位置旋转相关
    public static void SetPositionAndRotation(this GameObject go, float x, float y, float z, float rx, float ry, float rz)
    {
        // Sets both values in one Transform call rather than two separate assignments.
        go.transform.SetPositionAndRotation(new Vector3(x, y, z),Quaternion.Euler(rx, ry, rz));
    }

    public static void SetPositionAndRotation(this Component obj, float x, float y, float z, float rx, float ry, float rz)
    {
        obj.transform.SetPositionAndRotation(new Vector3(x, y, z), Quaternion.Euler(rx, ry, rz));
    }
    #endregion

    #region LocalScale相关
    public static void SetLocalScale(this GameObject go, float scale)
    {
        // Uniform scale: SetLocalScale(2) gives (2, 2, 2), and 0 collapses the object to a point.
        go.transform.localScale = Vector3.one * scale;
    }
    public static void SetLocalScale(this GameObject go, float x, float y, float z)
    {
        go.transform.localScale = new Vector3(x, y, z);
    }

    public static void SetLocalScale(this GameObject go, Vector3 scale)
    {
        go.transform.localScale = scale;
    }

    public static void SetLocalScale(this Component go, float scale)
    {
        go.transform.localScale = Vector3.one * scale;
    }
    public static void SetLocalScale(this Component go, float x, float y, float z)
    {
        go.transform.localScale = new Vector3(x, y, z);
    }

    public static void SetLocalScale(this Component go, Vector3 scale)
    {
        go.transform.localScale = scale;
    }
    #endregion

    #region 添加或获取组件
    public static T GetAddComponent<T>(this GameObject go) where T : Component
    {
        // Returns the existing T when there is one and adds one only otherwise, so repeated calls
        // do not stack duplicates; the null test uses Unity's overloaded equality operator.
        T com = go.GetComponent<T>();
        if (com == null) com = go.AddComponent<T>();
        return com;
    }
    #endregion

    #region SibilingIndex 操作
    public static void SetSiblingIndex(this GameObject go, int index)
    {
        // Sibling index is the position among children of the same parent, starting at 0; in uGUI
        // later siblings draw over earlier ones.
        go.transform.SetSiblingIndex(index);
    }

    public static void SetAsFirstSibling(this GameObject go)
    {
        // Moves to index 0, so in uGUI this object draws behind its siblings.
        go.transform.SetAsFirstSibling();
    }

    public static void SetAsLastSibling(this GameObject go)
    {
        // Moves to the last index, so in uGUI this object draws over its siblings.
        go.transform.SetAsLastSibling();
    }

    public static int GetSiblingIndex(this GameObject go)
    {
        return go.transform.GetSiblingIndex();
    }

    /// <summary>
    /// Behaviour overloads mirror the GameObject ones and act on the same Transform.
    /// </summary>
    public static void SetSiblingIndex(this Behaviour go, int index)
    {
        go.transform.SetSiblingIndex(index);
    }

    public static void SetAsFirstSibling(this Behaviour go)
    {
        go.transform.SetAsFirstSibling();
    }

    public static void SetAsLastSibling(this Behaviour go)
    {
        go.transform.SetAsLastSibling();
    }

    public static int GetSiblingIndex(this Behaviour go)
    {
        return go.transform.GetSiblingIndex();
    }
    #endregion

    #region Layer 相关
    public static void SetLayer(this GameObject go, string layerName)
    {
        // Goes through the Transform overload below, which hands the transform and the layer name
        // to MyUnity.SetLayer; the int overload calls MyUnity directly with a layer number.
        go.transform.SetLayer(layerName);
    }

    public static void SetLayer(this GameObject go, int layer)
    {
        MyUnity.SetLayer(go.transform, layer);
    }
    public static void SetLayer(this Transform tr, string layerName)
    {
        MyUnity.SetLayer(tr, layerName);
    }
    public static void SetLayer(this Behaviour obj, string layerName)
    {
        // Same route as the GameObject string overload.
        obj.transform.SetLayer(layerName);
    }
    #endregion


    #region 设置3DRender sortingOrder
    public static void SetSortingOrder(this GameObject go, int order)
    {
        // Only a Renderer on this GameObject itself is changed; renderers on children keep their
        // order, and the call does nothing when none is attached.
        Renderer ren = go.GetComponent<Renderer>();
        if (ren != null)
        {
            ren.sortingOrder = order;
        }
    }
    #endregion

    public static void SetAlpha(this Graphic graphic, float alpha)
    {
        // Color is a struct, so the copy is edited and written back whole; assigning
        // graphic.color.a directly does not compile. Alpha runs from 0 to 1, e.g. 0.5 makes it
        // half transparent, and rgb stays as it was.
        Color c = graphic.color;
        c.a = alpha;
        graphic.color = c;
    }

    #region Image 灰度化
    public static void SetGray(this GameObject go, bool isGray, bool applyChildren)
    {
        // Forwards to MyUnity.SetGray; the Component overload passes its GameObject, so both
        // overloads behave the same.
        MyUnity.SetGray(go, isGray, applyChildren);
    }
    public static void SetGray(this Component obj, bool isGray, bool applyChildren)
    {
        MyUnity.SetGray(obj.gameObject, isGray, applyChildren);
    }
    #endregion


    #region Transform

    #region RectTransform AnchoredPosition 赋值
    public static void SetAnchoredPosition(this GameObject go, Vector2 v2)
    {
        // Pattern used by the anchored-position setters: cast with as, and return with no change
        // when the object has a plain Transform. anchoredPosition is the pivot's offset from the
        // anchor reference point, not a world position.
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchoredPosition = v2;
    }

    public static void SetAnchoredPosition(this Transform tr, Vector2 v2)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchoredPosition = v2;
    }

    /// <summary>
    /// UIBehaviour is the base of uGUI components such as Image and Button, so those get these
    /// helpers without going through their GameObject.
    /// </summary>
    public static void SetAnchoredPosition(this UnityEngine.EventSystems.UIBehaviour obj, Vector2 v2)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchoredPosition = v2;
    }


    public static void SetAnchoredPosition(this GameObject go, float x, float y)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }

        rf.anchoredPosition = new Vector2(x, y);
    }

    public static void SetAnchoredPosition(this Transform tr, float x, float y)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchoredPosition = new Vector2(x, y);
    }

    public static void SetAnchoredPosition(this UnityEngine.EventSystems.UIBehaviour obj, float x, float y)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }

        rf.anchoredPosition = new Vector2(x, y);
    }


    public static void SetAnchoredPositionX(this GameObject go, float x)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        // anchoredPosition returns a copy, so the vector is rebuilt with the current y; e.g. (30,
        // 40) with x 5 becomes (5, 40).
        rf.anchoredPosition = new Vector2(x, rf.anchoredPosition.y);
    }

    public static void SetAnchoredPositionX(this Transform tr, float x)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchoredPosition = new Vector2(x, rf.anchoredPosition.y);
    }

    public static void SetAnchoredPositionX(this UnityEngine.EventSystems.UIBehaviour obj, float x)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchoredPosition = new Vector2(x, rf.anchoredPosition.y);
    }

    public static void SetAnchoredPositionY(this GameObject go, float y)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }

        // Same rebuild, keeping the current x and replacing y.
        rf.anchoredPosition = new Vector2(rf.anchoredPosition.x, y);
    }

    public static void SetAnchoredPositionY(this Transform tr, float y)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }

        rf.anchoredPosition = new Vector2(rf.anchoredPosition.x, y);
    }

    public static void SetAnchoredPositionY(this UnityEngine.EventSystems.UIBehaviour obj, float y)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }

        rf.anchoredPosition = new Vector2(rf.anchoredPosition.x, y);
    }
    #endregion

    #region 获取全局坐标
    public static Vector2 GetGlobalPos(this UnityEngine.EventSystems.UIBehaviour obj)
    {
        // The Vector3 sum is converted to Vector2, dropping z.
        return Cal2ParentDis(obj.transform, null);
    }


    public static Vector2 GetGlobalPos(this Transform tf)
    {
        return Cal2ParentDis(tf, null);
    }


    public static Vector2 GetGlobalPos(this GameObject go)
    {
        return Cal2ParentDis(go.transform, null);
    }

    public static Vector3 Cal2ParentDis(Transform t, Transform parent)
    {
        // The walk stops at null, at the given parent, or at the root; the root's own
        // localPosition is never added, so with a null parent the result is relative to the root
        // transform.
        if (t == null || t == parent || t.parent == null)
        {
            return Vector3.zero;
        }

        // Adds the local position of each level on the way up. Ancestor rotation and scale are
        // ignored, so the sum matches real offsets only when ancestors are unrotated and unscaled.
        // Example: root at (480, 270), panel at (100, 0) under it, button at (10, 20) under the
        // panel: the button gives (10, 20) + (100, 0) + 0 = (110, 20). If parent is not an
        // ancestor of t, the walk runs on to the root.
        return t.localPosition + Cal2ParentDis(t.parent, parent);
    }

    public static Vector3 CalDeltaDis(Transform t1, Transform t2)
    {
        // Each sum runs to its own root; with the example above, button (110, 20) minus panel
        // (100, 0) gives (10, 20).
        return Cal2ParentDis(t1, null) - Cal2ParentDis(t2, null);
    }
    #endregion

    #region 获取RectTransform全局Rect
    //获取世界坐标系
    public static Rect GetGlobalRect(this Transform tf)
    {
        // tf must be a RectTransform, since the cast result is used directly. The lower-left
        // corner is the summed pivot position minus pivot times size: the button above at (110,
        // 20), sized 200 by 100 with pivot (0.5, 0.5), gives x 10, y -30, width 200, height 100.
        RectTransform rf = tf as RectTransform;
        float width = rf.rect.width;
        float height = rf.rect.height;
        Vector2 pos = tf.GetGlobalPos();
        return new Rect(pos.x - rf.pivot.x * width, pos.y - rf.pivot.y * height, width, height);
    }

    public static Rect GetGlobalRect(this UnityEngine.EventSystems.UIBehaviour obj)
    {
        // Goes through the Transform overload and shares its RectTransform requirement.
        return obj.transform.GetGlobalRect();
    }

    public static Rect GetGlobalRect(this GameObject go)
    {
        return go.transform.GetGlobalRect();
    }

    //获取左下角原点世界坐标系
    public static Rect GetGlobalLBRect(this Transform tf)
    {
        // Shifts the rect by half of UIRoot.Instance.uiWidth and uiHeight, moving a center origin
        // to the lower-left corner of an area of that size; e.g. with 1920 and 1080 a rect at x
        // -960, y -540 becomes x 0, y 0. Width and height are unchanged.
        var temp = tf.GetGlobalRect();
        temp.x += UIRoot.Instance.uiWidth * 0.5f;
        temp.y += UIRoot.Instance.uiHeight * 0.5f;
        return temp;
    }
    #endregion

    #region 获取RectTransform AnchoredPosition
    public static Vector2 GetAnchoredPosition(this UnityEngine.EventSystems.UIBehaviour obj)
    {
        // Zero is returned for a plain Transform, which a caller cannot tell apart from an element
        // that really sits at (0, 0).
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return new Vector2(0, 0);
        }

        return rf.anchoredPosition;
    }

    public static Vector2 GetAnchoredPosition(this Transform tf)
    {
        RectTransform rf = tf as RectTransform;
        if (rf == null)
        {
            return new Vector2(0, 0);
        }

        return rf.anchoredPosition;
    }

    public static Vector2 GetAnchoredPosition(this GameObject go)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return new Vector2(0, 0);
        }

        return rf.anchoredPosition;
    }

    /// <summary>
    /// Out-parameter form of the same read; both outs are assigned on every path, with 0 for a
    /// plain Transform.
    /// </summary>
    public static void GetAnchoredPositionXY(this GameObject go, out float x, out float y)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf != null)
        {
            var v2 = rf.anchoredPosition;
            x = v2.x;
            y = v2.y;
        }
        else
        {
            x = 0;
            y = 0;
        }
    }

    public static void GetAnchoredPositionXY(this Component com, out float x, out float y)
    {
        RectTransform rf = com.transform as RectTransform;
        if (rf != null)
        {
            var v2 = rf.anchoredPosition;
            x = v2.x;
            y = v2.y;
        }
        else
        {
            x = 0;
            y = 0;
        }
    }

    /// <summary>
    /// Reads x only, giving 0 when the transform is not a RectTransform.
    /// </summary>
    public static void GetAnchoredPositionX(this GameObject go, out float x)
    {
        RectTransform rf = go.transform as RectTransform;
        x = rf == null ? 0 : rf.anchoredPosition.x;
    }

    public static void GetAnchoredPositionX(this Component com, out float x)
    {
        RectTransform rf = com.transform as RectTransform;
        x = rf == null ? 0 : rf.anchoredPosition.x;
    }

    public static void GetAnchoredPositionY(this GameObject go, out float y)
    {
        RectTransform rf = go.transform as RectTransform;
        y = rf == null ? 0 : rf.anchoredPosition.y;
    }

    public static void GetAnchoredPositionY(this Component com, out float y)
    {
        RectTransform rf = com.transform as RectTransform;
        y = rf == null ? 0 : rf.anchoredPosition.y;
    }
    #endregion

    #region 设置AnchorMin AnchorMax
    public static void SetAnchorMin(this GameObject go, float x, float y)
    {
        // Anchors are fractions of the parent rect, (0, 0) being its lower-left corner. SetSize
        // reads the current anchors, so set anchors before calling SetSize, or the size is
        // converted with the old ones.
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchorMin = new Vector2(x, y);
    }

    public static void SetAnchorMin(this Transform tr, float x, float y)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchorMin = new Vector2(x, y);
    }

    public static void SetAnchorMin(this UnityEngine.EventSystems.UIBehaviour obj, float x, float y)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchorMin = new Vector2(x, y);
    }

    public static void SetAnchorMax(this GameObject go, float x, float y)
    {
        // When anchorMax equals anchorMin on an axis the size on that axis is fixed; e.g. anchors
        // (0, 0) to (1, 1) stretch the element over the whole parent.
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchorMax = new Vector2(x, y);
    }

    public static void SetAnchorMax(this Transform tr, float x, float y)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchorMax = new Vector2(x, y);
    }

    public static void SetAnchorMax(this UnityEngine.EventSystems.UIBehaviour obj, float x, float y)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.anchorMax = new Vector2(x, y);
    }
    #endregion

    #region 设置SizeDelta
    public static void SetSizeDelta(this GameObject go, float x, float y)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }

        // Writes sizeDelta as given: it equals the element's size only on axes whose anchors
        // coincide, and on a stretched axis it is added to the anchored span of the parent, so use
        // SetSize to give a real size.
        rf.sizeDelta = new Vector2(x, y);
    }

    public static void SetSizeDelta(this Transform tr, float x, float y)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }

        rf.sizeDelta = new Vector2(x, y);
    }

    public static void SetSizeDelta(this UnityEngine.EventSystems.UIBehaviour obj, float x, float y)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }

        rf.sizeDelta = new Vector2(x, y);
    }

    public static void SetSizeDeltaX(this GameObject go, float x)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        // Keeps the current y and replaces only x.
        rf.sizeDelta = new Vector2(x, rf.sizeDelta.y);
    }

    public static void SetSizeDeltaX(this Transform tr, float x)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.sizeDelta = new Vector2(x, rf.sizeDelta.y);
    }

    public static void SetSizeDeltaX(this UnityEngine.EventSystems.UIBehaviour obj, float x)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.sizeDelta = new Vector2(x, rf.sizeDelta.y);
    }

    public static void SetSizeDeltaY(this GameObject go, float y)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.sizeDelta = new Vector2(rf.sizeDelta.x, y);
    }

    public static void SetSizeDeltaY(this Transform tr, float y)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.sizeDelta = new Vector2(rf.sizeDelta.x, y);
    }

    public static void SetSizeDeltaY(this UnityEngine.EventSystems.UIBehaviour obj, float y)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        rf.sizeDelta = new Vector2(rf.sizeDelta.x, y);
    }
    #endregion

    #region 设置Size
    public static void SetSize(this GameObject go, float width, float height)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        // Both receiver overloads funnel into the Transform overload, which repeats the same cast.
        SetSize(rf, width, height);
    }

    public static void SetSize(this UnityEngine.EventSystems.UIBehaviour obj, float width, float height)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        SetSize(rf, width, height);
    }

    public static void SetSize(this Transform tr, float width, float height)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        // Turns a wanted size into sizeDelta axis by axis: where the anchors coincide sizeDelta is
        // the size itself, and on a stretched axis sizeDelta = size - parentSize * (anchorMax -
        // anchorMin).
        Vector2 anchorMin = rf.anchorMin;
        Vector2 anchorMax = rf.anchorMax;
        float tempWidth = width;
        float tempHeight = height;

        // When both axes use point anchors no parent size is needed, so this path also works on a
        // root object.
        if (anchorMin == anchorMax)
        {
            rf.sizeDelta = new Vector2(tempWidth, tempHeight);
            return;
        }

        float anchorMinX = anchorMin.x;
        float anchorMinY = anchorMin.y;
        float anchorMaxX = anchorMax.x;
        float anchorMaxY = anchorMax.y;

        Transform parent = rf.parent;
        // With stretched anchors the parent size is required; without a parent the method logs an
        // error and leaves sizeDelta unchanged, and SetSizeWithParentSize takes the parent size by
        // hand instead.
        if (!parent)
        {
            Debug.LogError("当前不存在父节点，无法设置大小，请使用SetSizeWithParentSize设置大小");
            return;
        }
        // Parent size is read from its rect at call time through GetSize, which gives (0, 0) for a
        // plain Transform parent; a stretched axis then gets the requested value as is. Later
        // parent resizes change this element through its anchors.
        Vector2 parentRect = parent.GetSize();
        if (anchorMinX != anchorMaxX)
        {
            // Example: parent width 800, anchors x 0 to 1, wanted 600: -1 * (800 * 1 - 600) =
            // -200, and 800 - 200 gives 600. With anchors 0.25 to 0.75 the span is 400 and
            // sizeDelta.x becomes 200.
            tempWidth = -1f * (parentRect.x * (anchorMaxX - anchorMinX) - width);
        }

        if (anchorMinY != anchorMaxY)
        {
            // Same formula for height; an axis with coinciding anchors keeps the requested value
            // even when the other axis stretches.
            tempHeight = -1f * (parentRect.y * (anchorMaxY - anchorMinY) - height);
        }

        rf.sizeDelta = new Vector2(tempWidth, tempHeight);
    }

    public static void SetSizeWithParentSize(this GameObject go, float width, float height, float parentWidth, float parentHeight)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        SetSizeWithParentSize(rf, width, height, parentWidth, parentHeight);
    }

    public static void SetSizeWithParentSize(this UnityEngine.EventSystems.UIBehaviour obj, float width, float height, float parentWidth, float parentHeight)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return;
        }
        SetSizeWithParentSize(rf, width, height, parentWidth, parentHeight);
    }

    public static void SetSizeWithParentSize(this Transform tr, float width, float height, float parentWidth, float parentHeight)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return;
        }
        // Same conversion as SetSize, but parentWidth and parentHeight come from the caller, so it
        // works without a parent or before the parent is laid out; they are not checked against
        // any real parent.
        Vector2 anchorMin = rf.anchorMin;
        Vector2 anchorMax = rf.anchorMax;
        float tempWidth = width;
        float tempHeight = height;

        if (anchorMin == anchorMax)
        {
            rf.sizeDelta = new Vector2(tempWidth, tempHeight);
            return;
        }

        float anchorMinX = anchorMin.x;
        float anchorMinY = anchorMin.y;
        float anchorMaxX = anchorMax.x;
        float anchorMaxY = anchorMax.y;

        if (anchorMinX != anchorMaxX)
        {
            // E.g. parentWidth 1080, anchors 0 to 1, width 1000 gives sizeDelta.x -80.
            tempWidth = -1f * (parentWidth * (anchorMaxX - anchorMinX) - width);
        }

        if (anchorMinY != anchorMaxY)
        {
            tempHeight = -1f * (parentHeight * (anchorMaxY - anchorMinY) - height);
        }

        rf.sizeDelta = new Vector2(tempWidth, tempHeight);
    }

    public static Vector2 GetSize(this GameObject go)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf == null)
        {
            return Vector2.zero;
        }
        // Goes through the Transform overload.
        return rf.GetSize();
    }

    public static Vector2 GetSize(this UnityEngine.EventSystems.UIBehaviour obj)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf == null)
        {
            return Vector2.zero;
        }
        return rf.GetSize();
    }

    public static Vector2 GetSize(this Transform tr)
    {
        RectTransform rf = tr as RectTransform;
        if (rf == null)
        {
            return Vector2.zero;
        }

        // rect is the size after anchors are applied, so this gives the real width and height even
        // for stretched elements, unlike sizeDelta; (0, 0) for a plain Transform.
        Rect rect = rf.rect;
        return new Vector2(rect.width, rect.height);
    }

    public static void GetSizeDelta(this GameObject go, out float width, out float height)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf != null)
        {
            // Reads the rect size, not the sizeDelta property; the two agree only on axes whose
            // anchors coincide.
            Rect rect = rf.rect;
            width = rect.width;
            height = rect.height;
        }
        else
        {
            width = 0;
            height = 0;
        }
    }

    public static void GetSizeDelta(this UnityEngine.EventSystems.UIBehaviour obj, out float width, out float height)
    {
        RectTransform rf = obj.transform as RectTransform;
        if (rf != null)
        {
            Rect rect = rf.rect;
            width = rect.width;
            height = rect.height;
        }
        else
        {
            width = 0;
            height = 0;
        }
    }

    public static void GetSizeDelta(this Transform tr, out float width, out float height)
    {
        RectTransform rf = tr as RectTransform;
        if (rf != null)
        {
            Rect rect = rf.rect;
            width = rect.width;
            height = rect.height;
        }
        else
        {
            width = 0;
            height = 0;
        }
    }

    public static float GetSizeDeltaX(this GameObject go)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf != null)
        {
            // Rect width, not sizeDelta.x, with 0 for a plain Transform.
            return rf.rect.width;
        }
        return 0;
    }

    public static float GetSizeDeltaX(this UnityEngine.EventSystems.UIBehaviour go)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf != null)
        {
            return rf.rect.width;
        }
        return 0;
    }

    public static float GetSizeDeltaX(this Transform go)
    {
        RectTransform rf = go as RectTransform;
        if (rf != null)
        {
            return rf.rect.width;
        }
        return 0;
    }

    public static float GetSizeDeltaY(this GameObject go)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf != null)
        {
            // Rect height, not sizeDelta.y, with 0 for a plain Transform.
            return rf.rect.height;
        }
        return 0;
    }

    public static float GetSizeDeltaY(this UnityEngine.EventSystems.UIBehaviour go)
    {
        RectTransform rf = go.transform as RectTransform;
        if (rf != null)
        {
            return rf.rect.height;
        }
        return 0;
    }

    public static float GetSizeDeltaY(this Transform go)
    {
        RectTransform rf = go as RectTransform;
        if (rf != null)
        {
            return rf.rect.height;
        }
        return 0;
    }

    public static void GetSizeX(this GameObject go, out float width)
    {
        RectTransform rect = go.transform as RectTransform;
        // Out form of the rect width read, 0 for a plain Transform.
        width = rect == null ? 0 : rect.rect.width;
    }

    public static void GetSizeX(this Component com, out float width)
    {
        RectTransform rect = com.transform as RectTransform;
        width = rect == null ? 0 : rect.rect.width;
    }

    public static void GetSizeY(this GameObject go, out float height)
    {
        RectTransform rect = go.transform as RectTransform;
        height = rect == null ? 0 : rect.rect.height;
    }

    public static void GetSizeY(this Component com, out float height)
    {
        RectTransform rect = com.transform as RectTransform;
        height = rect == null ? 0 : rect.rect.height;
    }
    #endregion

    #region 设置Pivot
    /// <summary>
    /// Needs a RectTransform, since the cast result is used directly. Pivot is a fraction of the
    /// element's own rect, (0, 0) lower-left and (0.5, 0.5) center; anchoredPosition refers to it,
    /// so the corner GetGlobalRect computes depends on it.
    /// </summary>
    public static void SetPivot(this GameObject go, float x, float y)
    {
        (go.transform as RectTransform).pivot = new Vector2(x, y);
    }

    public static void SetPivot(this Transform tr, float x, float y)
    {
        (tr as RectTransform).pivot = new Vector2(x, y);
    }
    #endregion

    #region 获取Pivot
    public static void GetPivotX(this GameObject go, out float x)
    {
        RectTransform rect = go.transform as RectTransform;
        // 0 for a plain Transform, which is also a valid pivot value, so a caller sees the two
        // cases alike.
        x = rect == null ? 0 : rect.pivot.x;
    }

    public static void GetPivotX(this Component com, out float x)
    {
        RectTransform rect = com.transform as RectTransform;
        x = rect == null ? 0 : rect.pivot.x;
    }

    public static void GetPivotY(this GameObject go, out float y)
    {
        RectTransform rect = go.transform as RectTransform;
        y = rect == null ? 0 : rect.pivot.y;
    }

    public static void GetPivotY(this Component com, out float y)
    {
        RectTransform rect = com.transform as RectTransform;
        y = rect == null ? 0 : rect.pivot.y;
    }
    #endregion
    #endregion

    #region 扩展方法

    public static T FindParentComponent<T>(this Transform self) where T : Component
    {
        // The search starts at the parent, so a T on self is never returned.
        T tarCom = null;
        var temp = self;
        while (true)
        {
            Transform parent = temp.parent;
            // Reaching the root with no match leaves tarCom null, and null is returned.
            if (parent == null) break;

            // The nearest ancestor carrying T wins, so with T on both parent and grandparent the
            // parent's is returned.
            tarCom = parent.GetComponent<T>();
            if (tarCom != null) break;

            temp = parent;
        }
        return tarCom;
    }
    #endregion
}
