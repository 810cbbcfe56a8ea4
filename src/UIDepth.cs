/*
 * In Start, gives this object a sorting Canvas with the order value, adding a Canvas if none
 * exists. When isUI is false, it sets that order on the Renderers of this object and its children
 * instead.
 */
using UnityEngine;

//设置UI或渲染器的排序层级
public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;

    void Start()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
            }

            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
            return;
        }

        foreach (Renderer render in GetComponentsInChildren<Renderer>())
        {
            render.sortingOrder = order;
        }
    }
}
