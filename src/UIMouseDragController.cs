/*
 * Drags a UI object with the mouse by moving it under a panel in the popup root. It is not a
 * MonoBehaviour, so its owner calls Init once, Update every frame and Release at the end. SetData
 * remembers the object's parent and sibling index before reparenting it, Update places it at the
 * mouse, and Clear puts it back where it was.
 */
using UnityEngine;
    //普通无掉落物品拖动
    public class UIMouseDragController
    {
        const string m_DragPanelName = "DragPanel";

        GameObject m_DragPanel;
        Vector3 m_ObjPos = Vector3.zero;
        GameObject m_Object;                    //拖动的物品
        Transform m_ObjectParent;               //拖动的物品所在父类
        int m_ObjectIndex;                      //拖动物品所在子类索引

        public void Init()
        {
            InitPanel();
            AddNotify();
        }

        public void SetData(GameObject obj)
        {
            // Any object already being dragged is returned first.
            Clear();
            m_Object = obj;

            // Passing null only ends the current drag.
            if (m_Object == null)
                return;

            m_ObjectParent = m_Object.transform.parent;
            m_ObjectIndex = m_Object.transform.GetSiblingIndex();
            m_Object.transform.SetParent(m_DragPanel.transform);

            UpdatePos();
        }

        void AddNotify()
    {    
    }

           void RemoveNotify()
    {
    }

        /// <summary>
        /// Ends the drag when invoked.
        /// </summary>
        void OnLeftMouseUp(object value, object param)
        {
            Clear();
        }

        public void Update()
        {
            UpdatePos();
        }

        public void Clear()
        {
            if(m_Object != null && m_ObjectParent != null)
            {
                m_Object.transform.SetParent(m_ObjectParent);
                m_Object.transform.SetSiblingIndex(m_ObjectIndex);
                m_Object = null;
            }
        }

        void InitPanel()
        {
            // The panel is created once and kept until Release.
            if (m_DragPanel == null && UIRoot.Instance.popRoot.transform != null)
            {
                m_DragPanel = MyUnity.CreateNewObject(m_DragPanelName, UIRoot.Instance.popRoot.transform);
                RectTransform rect = m_DragPanel.AddComponent<RectTransform>();

                if (rect != null)
                {
                    rect.offsetMin = Vector2.zero;
                    rect.offsetMax = Vector2.one;
                }
            }
        }

        void UpdatePos()
        {
            if (m_Object == null)
                return;

            // Sets the local position within the drag panel from the converted mouse position.
            m_Object.transform.localPosition = MyUnity.ScreenToUIPos(Input.mousePosition);
        }

        public void Release()
        {
            RemoveNotify();
            Clear();

            if (m_DragPanel != null)
            {
                // Clear runs first, so the dragged object is back under its own parent before the
                // panel is destroyed.
                GameObject.Destroy(m_DragPanel);
                m_DragPanel = null;
            }
        }
    }
