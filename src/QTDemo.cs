/*
 * Demonstrates broad-phase overlap tests with a quad tree over a 120 by 80 area. Awake sets up the
 * single instance, the tree and 100 random elements, and OnGUI buttons add, remove or clear
 * elements and set the tree's depth limit. Each LateUpdate rebuilds the tree from _allElement and
 * asks it for candidates near each element. It tests those candidates with AABB.Intersect and
 * paints every overlapping element red. The add, remove and clear paths change _allElement and the
 * tree together so they hold the same elements.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QTDemo : MonoBehaviour
{
    public const float X_MIN = 0f;
    public const float X_MAX = 120f;
    public const float Y_MIN = 00;
    public const float Y_MAX = 80f;
    private bool _showQTGrid = true;
    private bool _showObjOwner = true;
    /// <summary>
    /// Define QuadTree, as quadTree
    /// </summary>
    private QuadTree<QTElement> _qt;
    private List<QTElement> _allElement;
    private List<QTElement> _possibleElementList = new List<QTElement>();
    private HashSet<QTElement> _intersectSet = new HashSet<QTElement>();

    public GameObject qtElementModel;

    private bool calCycleCount = true;
    private static QTDemo _instance;
    public static QTDemo Instance
    {
        get { return _instance; }
    }
    private void Awake()
    {
        // A second QTDemo throws here, because _instance is set once and never cleared.
        if (_instance != null)
            throw new System.Exception("QTDemo must be singleton");

        _instance = this;
        // The root bounds enclose the ranges AddElement draws from, with a margin of 5 on every
        // side.
        _qt = new QuadTree<QTElement>(null, new AABB(X_MIN, X_MAX, Y_MIN, Y_MAX));
        _allElement = new List<QTElement>();

        Application.targetFrameRate = 60;

        int i = 100;
        while (i-- > 0)
        {
            AddElement();
        }
    }

    /// <summary>
    /// Slider value, held until confirm copies it into _qt.maxDepth.
    /// </summary>
    int _maxDepth = 0;
    /// <summary>
    /// 遍历次数
    /// </summary>
    int _cycleCount = 0;
    private int calCycleCountFrame = 0;
    private void OnGUI()
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("AddElement"))
        {
            AddElement();
        }
        if (GUILayout.Button("AddElement10"))
        {
            int i = 10;
            while (i-- > 0)
            {
                AddElement();
            }
        }
        if (GUILayout.Button("AddElement100"))
        {
            int i = 100;
            while (i-- > 0)
            {
                AddElement();
            }
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Remove"))
        {
            RemoveElement();
        }
        if (GUILayout.Button("Remove10"))
        {
            int i = 10;
            while (i-- > 0)
            {
                if (_allElement.Count <= 0)
                {
                    break;
                }
                RemoveElement();
            }
        }
        if (GUILayout.Button("Remove100"))
        {
            int i = 100;
            while (i-- > 0)
            {
                if (_allElement.Count <= 0)
                {
                    break;
                }
                RemoveElement();
            }
        }
        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Clear"))
        {
            // Clears the tree as well, so no node keeps a reference to an object destroyed below.
            _qt.Clear();
            for (int i = 0, imax = _allElement.Count; i < imax; i++)
            {
                Destroy(_allElement[i].gameObject);
            }
            _allElement.Clear();
        }

        GUILayout.EndHorizontal();
        _showQTGrid = GUILayout.Toggle(_showQTGrid, "显示网格:");
        _showObjOwner = GUILayout.Toggle(_showObjOwner, "显示对象所在网格:");


        GUILayout.BeginHorizontal();
        // A maximum of 10.1 lets the truncating cast reach 10, giving depths 0 to 10.
        _maxDepth = (int)GUILayout.HorizontalSlider(_maxDepth, 0, 10.1f);
        if (GUILayout.Button("confirm"))
        {
            _qt.maxDepth = _maxDepth;
        }
        GUILayout.EndHorizontal();

        GUILayout.Space(50);
        GUILayout.Label("当前对像数：" + _allElement.Count.ToString());
        GUILayout.Label("四叉树深度：" + _qt.maxDepth.ToString());
        GUILayout.Label("  遍历次数：" + _cycleCount.ToString());
        GUILayout.EndVertical();
    }

    private void LateUpdate()
    {
        // After a sampled frame the counter is 30. It falls by one over 31 unsampled frames until
        // it reads -1, which triggers the next sample, so _cycleCount is measured once every 32
        // frames.
        if (calCycleCountFrame-- < 0)
        {
            calCycleCountFrame = 30;
            calCycleCount = true;
        }
        else
        {
            calCycleCount = false;
        }

        // Rebuilding from scratch each frame makes the tree reflect the current boxes without
        // tracking changes.
        _qt.Clear();
        for (int i = 0, imax = _allElement.Count; i < imax; i++)
        {
            _qt.Insert(_allElement[i]);
        }

        _intersectSet.Clear();
        if (calCycleCount)
        {
            // Between samples _cycleCount keeps its last value, so the label shows the count from
            // the latest sampled frame.
            _cycleCount = 0;
        }

        for (int i = 0, imax = _allElement.Count; i < imax; i++)
        {
            QTElement e = _allElement[i];
            e.ResetColor();
            _possibleElementList.Clear();
            // The candidates can include e itself. Each pair is tested from both sides, and the
            // HashSet keeps each element only once.
            _qt.Retrieve(_possibleElementList ,e.aabb);
            for (int j = 0, jmax = _possibleElementList.Count; j < jmax; j++)
            {
                QTElement e2 = _possibleElementList[j];
                if (calCycleCount)
                {
                    // Counts every candidate visited, self included; this is the figure shown in
                    // the GUI.
                    _cycleCount++;
                }
                if (e == e2)
                    continue;

                if (e.aabb.Intersect(e2.aabb))
                {
                    _intersectSet.Add(e2);
                    _intersectSet.Add(e);
                }
            }
        }

        // Each element's colour is reset at the start of its own iteration, and red is applied
        // only after all tests, so a reset that comes later in the loop cannot undo a hit.
        foreach (QTElement e in _intersectSet)
        {
            e.SetColor(Color.red);
        }
    }

    private void AddElement()
    {
        // The first two values stay 5 inside the 0 to 120 and 0 to 80 bounds; the int overload of
        // Random.Range excludes its maximum, so each of the last two is 1 or 2.
        var e = QTElement.CreateQTElement(UnityEngine.Random.Range(5f, 115f), UnityEngine.Random.Range(5f, 75f), UnityEngine.Random.Range(1, 3), UnityEngine.Random.Range(1, 3));
        _allElement.Add(e);
        _qt.Insert(e);
    }
    private void RemoveElement()
    {
        if (_allElement.Count <= 0)
        {
            return;
        }
        // Removes the newest element, taking it out of the tree before its game object is
        // destroyed.
        QTElement e = _allElement[_allElement.Count - 1];
        _qt.Remove(e);
        Destroy(e.gameObject);
        _allElement.RemoveAt(_allElement.Count - 1);
    }


    private void OnDrawGizmos()
    {
        DrawQuadTree(_qt);
    }
    private void DrawQuadTree(QuadTree<QTElement> quadTree)
    {
        // _qt is null before Awake has run, for example when gizmos are drawn in edit mode.
        if (quadTree == null)
        {
            return;
        }
        DrawAABB(quadTree.aabb);
        // draw black line
        Gizmos.color = Color.black;
        for (int i = 0, imax = quadTree.children.Length; i < imax; i++)
        {
            DrawQuadTree(quadTree.children[i]);
            if (_showObjOwner && quadTree.objectList.Count > 0)
            {
                for (int j = 0, jmax = quadTree.objectList.Count; j < jmax; j++)
                {
                    QTElement e = quadTree.objectList[j];
                    // The centre is worked out from the extents and matches what xCenter and
                    // yCenter hold after the constructor or Set.
                    Vector3 center = new Vector3(
                        e.aabb.xMin + (e.aabb.xMax - e.aabb.xMin) * 0.5f,
                        e.aabb.yMin + (e.aabb.yMax - e.aabb.yMin) * 0.5f);
                    Gizmos.DrawLine(center, new Vector3(quadTree.aabb.xMin, quadTree.aabb.yMin));
                    Gizmos.DrawLine(center, new Vector3(quadTree.aabb.xMax, quadTree.aabb.yMin));
                    Gizmos.DrawLine(center, new Vector3(quadTree.aabb.xMin, quadTree.aabb.yMax));
                    Gizmos.DrawLine(center, new Vector3(quadTree.aabb.xMax, quadTree.aabb.yMax));
                }
            }
        }
    }
    private void DrawAABB(AABB aabb)
    {
        if (!_showQTGrid)
        {
            return;
        }
        Gizmos.color = Color.cyan;
        // A Vector3 built from two floats has z 0, so the grid lies in the XY plane.
        Gizmos.DrawLine(new Vector3(aabb.xMin, aabb.yMin), new Vector3(aabb.xMax, aabb.yMin));
        Gizmos.DrawLine(new Vector3(aabb.xMax, aabb.yMin), new Vector3(aabb.xMax, aabb.yMax));
        Gizmos.DrawLine(new Vector3(aabb.xMax, aabb.yMax), new Vector3(aabb.xMin, aabb.yMax));
        Gizmos.DrawLine(new Vector3(aabb.xMin, aabb.yMax), new Vector3(aabb.xMin, aabb.yMin));
    }

}
