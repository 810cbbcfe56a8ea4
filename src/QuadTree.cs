/*
 * A generic quadtree over items that expose an axis-aligned box. Insert walks down from a node and
 * splits it into four children the first time an item fits wholly inside one of its quadrants. An
 * item stays at a node when it straddles that node's centre lines, lies outside the node's box, or
 * the node has reached maxDepth. Retrieve gathers candidates from the nodes along the search box's
 * path, and Remove searches by list membership rather than position. Clear returns child nodes to
 * a queue on the root, which CreateQT reuses before allocating. A node is a leaf exactly when
 * _children[0] is null, since all four children are set or cleared together.
 */
#region

using System;
using System.Collections.Generic;

#endregion

/// <summary>
///     四叉树的通用模板类，功能为针对指定类型的元素数据加以空间间隔的存储，
///     并提供区域查找等常用数据检索方法。
/// </summary>
/// <typeparam name="T">四叉树存储的元素对象，类型T必须实现IAABB接口</typeparam>
public class QuadTree<T> where T : IAABB
{
    /// <summary>
    ///     表示该节点在四叉树中所处的深度
    /// </summary>
    private int _depth;

    /// <summary>
    ///     指向该节点的父节点
    /// </summary>
    private QuadTree<T> _parent;

    /// <summary>
    ///     指向四叉树的根节点
    /// </summary>
    private QuadTree<T> _root;

    /// <summary>
    ///     指向四叉树子节点的列表，每个父节点都存在4个子节点，分别位于象限的四个方向
    /// </summary>
    private QuadTree<T>[] _children;

    /// <summary>
    ///     四叉树结点空间划分的矩形区域
    /// </summary>
    private AABB _aabb;

    /// <summary>
    ///     划分后，存储在该区域内的数据列表
    /// </summary>
    private List<T> _objectList;

    /// <summary>
    ///     四叉树结点缓冲池，仅由根节点持有
    /// </summary>
    private Queue<QuadTree<T>> _cacheQTQueue;

    /// <summary>
    ///     表示四叉树的允许的最大深度
    /// </summary>
    public int maxDepth { get; set; }

    /// <summary>
    ///     表示四叉树的子节点列表
    /// </summary>
    public QuadTree<T>[] children => _children;

    /// <summary>
    ///     表述该节点所对应的AABB包围盒范围
    /// </summary>
    public AABB aabb => _aabb;

    /// <summary>
    ///     表示该节点所对应的元素对象
    /// </summary>
    public List<T> objectList => _objectList;

    /// <summary>
    ///     四叉树节点的构造方法，需要父节点对象和该节点区域的矩形块，
    ///     并基于默认方式设定节点划分的最大深度为4次。划分4次后，则四叉树
    ///     划分出的节点会达到200多个
    /// </summary>
    /// <param name="parent">传入的父节点</param>
    /// <param name="aabb">当前节点四叉树范围</param>
    public QuadTree(QuadTree<T> parent, AABB aabb)
    {
        // With a depth limit of 4, nodes at depths 0 to 3 can split, so the leaves sit at depth 4.
        Reset(parent, aabb, 4);
    }

    /// <summary>
    ///     四叉树节点的构造方法，需要父节点对象和该节点的矩形区域，
    ///     以及自定义的节点划分的最大深度的设定
    /// </summary>
    /// <param name="parent">传入的父节点</param>
    /// <param name="aabb">当前节点四叉树范围</param>
    /// <param name="depthMax">四叉树最大深度</param>
    public QuadTree(QuadTree<T> parent, AABB aabb, int depthMax)
    {
        Reset(parent, aabb, depthMax);
    }

    /// <summary>
    ///     四叉树节点的重置方法
    /// </summary>
    /// <param name="parent">父节点指针</param>
    /// <param name="aabb">当前节点AABB</param>
    /// <param name="depthMax">四叉树最大深度</param>
    private void Reset(QuadTree<T> parent, AABB aabb, int depthMax)
    {
        _parent = parent;

        maxDepth = depthMax;

        // Every node shares the root, so the node pool is kept in one place.
        _root = _parent == null ? this : parent._root;

        // Pooled nodes arrive here with their array and list, so both are emptied and reused
        // rather than allocated again.
        if (_children == null)
        {
            _children = new QuadTree<T>[4];
        }
        else if (_children[0] != null)
        {
            _children[0] = null;
            _children[1] = null;
            _children[2] = null;
            _children[3] = null;
        }

        _aabb = aabb;

        // The root is depth 0 and each child is one deeper; Insert compares this value with
        // maxDepth.
        _depth = parent != null ? parent._depth + 1 : 0;

        if (_objectList == null)
        {
            _objectList = new List<T>();
        }
        else
        {
            _objectList.Clear();
        }
    }

    /// <summary>
    ///     根据四象限法将当前方块空间分为四个子方块，新的四个方块存储在_children中
    /// </summary>
    private void Split()
    {
        // Child 0 covers the high-x, high-y quarter, 1 the low-x high-y quarter, 2 the low-x low-y
        // quarter and 3 the high-x low-y quarter. These match the indices GetQuadrantIndex
        // returns.
        _children[0] = CreateQT(this, new AABB(_aabb.xCenter, _aabb.xMax, _aabb.yCenter, _aabb.yMax));
        _children[1] = CreateQT(this, new AABB(_aabb.xMin, _aabb.xCenter, _aabb.yCenter, _aabb.yMax));
        _children[2] = CreateQT(this, new AABB(_aabb.xMin, _aabb.xCenter, _aabb.yMin, _aabb.yCenter));
        _children[3] = CreateQT(this, new AABB(_aabb.xCenter, _aabb.xMax, _aabb.yMin, _aabb.yCenter));
    }

    /// <summary>
    ///     获取指定对象AABB位置属于当前子方块的区域
    /// </summary>
    /// <param name="aabb">传入的位置AABB</param>
    ///
    /// 1 | 0
    /// -----
    /// 2 | 3
    /// <returns>返回指定象限方向</returns>
    private int GetQuadrantIndex(AABB aabb)
    {
        int index;

        // The comparisons are strict, so a box touching or crossing a centre line gets -1. For
        // example, in a node spanning 0..120 by 0..80, a box of 70..74 by 50..54 gives 0, while
        // 58..62 by 50..54 gives -1.
        bool left = aabb.xMax < _aabb.xCenter;
        bool right = aabb.xMin > _aabb.xCenter;
        bool bottom = aabb.yMin > _aabb.yCenter;
        bool top = aabb.yMax < _aabb.yCenter;

        if (bottom && right)
        {
            index = 0;
        }
        else if (bottom && left)
        {
            index = 1;
        }
        else if (top && left)
        {
            index = 2;
        }
        else if (top && right)
        {
            index = 3;
        }
        else
        {
            //产生裁剪
            index = -1;
        }

        return index;
    }

    /// <summary>
    ///     将指定类型的对象插入四叉树对象列表中
    /// </summary>
    /// <param name="t">插入的对象</param>
    public void Insert(T t)
    {
        //如果当前四叉树深度尚未达到最大值

        //且当前对象AABB包围盒完全在当前四叉树范围之内
        if (_depth < maxDepth && _aabb.Contains(t.aabb))
        {
            //那么可以进一步地插入四叉树
            //确定当前对象存放于四叉树中哪个象限
            int quadrant = GetQuadrantIndex(t.aabb);

            //如果当前对象超出了象限范围
            if (quadrant == -1)
            {
                //那么说明该对象为中立对象，该对象存储于本四叉树对象列表中
                _objectList.Add(t);
            }
            else
            {
                //否则根据四象限法将当前方块空间分为四个子方块，新的四个方块存储在_children中
                if (_children[0] == null)
                {
                    // All four children are made together the first time any item needs one.
                    Split();
                }

                // The child repeats the test with its own box and depth, so the item may go
                // several levels down.
                _children[quadrant].Insert(t);
            }
        }
        else
        {
            //否则对象就直接存储于当前四叉树的对象列表中
            _objectList.Add(t);
        }
    }

    /// <summary>
    ///     从四叉树中删除指定对象
    /// </summary>
    /// <param name="t">被删除的对象</param>
    /// <returns>返回删除结果</returns>
    public bool Remove(T t)
    {
        if (t == null)
        {
            return false;
        }

        //如果删除对象就处于当前结点的对象列表中，那么将其移除
        if (_objectList.Contains(t))
        {
            _objectList.Remove(t);
            return true;
        }

        //否则如果存在子四叉树，那么就依次进入子四叉树中进行删除
        if (_children[0] != null)
        {
            // Children are searched depth-first in the order 0 to 3, and the search stops at the
            // first removal, so one call removes one occurrence.
            if (_children[0].Remove(t))
            {
                return true;
            }

            if (_children[1].Remove(t))
            {
                return true;
            }

            if (_children[2].Remove(t))
            {
                return true;
            }

            if (_children[3].Remove(t))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    ///     从四叉树中清除指定对象
    /// </summary>
    public void RemoveAll()
    {
        // Unlike Clear, this empties every list but keeps the child nodes, so later inserts reuse
        // the existing split.
        _objectList.Clear();

        //存在子四叉树
        if (_children[0] != null)
        {
            _children[0].RemoveAll();
            _children[1].RemoveAll();
            _children[2].RemoveAll();
            _children[3].RemoveAll();
        }
    }

    /// <summary>
    ///     从四叉树中将数据全部清除
    /// </summary>
    public void Clear()
    {
        _objectList.Clear();

        if (_children[0] != null)
        {
            // Each child clears its own subtree before it is pooled, so grandchildren reach the
            // pool first and no pooled node still holds items.
            _children[0].Clear();
            DestroyQT(_children[0]);
            _children[0] = null;

            _children[1].Clear();
            DestroyQT(_children[1]);
            _children[1] = null;

            _children[2].Clear();
            DestroyQT(_children[2]);
            _children[2] = null;

            _children[3].Clear();
            DestroyQT(_children[3]);
            _children[3] = null;
        }
    }

    /// <summary>
    ///     四叉树检索
    /// </summary>
    /// <param name="rzt">检索结果列表</param>
    /// <param name="aabb">检索包围盒</param>
    public void Retrieve(List<T> rzt, AABB aabb)
    {
        // Results are appended to rzt, which is not cleared first. They are candidates from the
        // nodes visited, not items tested against aabb.
        Retrieve(rzt, aabb, null);
    }

    /// <summary>
    ///     四叉树检索
    /// </summary>
    /// <param name="rzt">检索结果列表</param>
    /// <param name="aabb">检索包围盒</param>
    /// <param name="filter">过滤函数</param>
    public void Retrieve(List<T> rzt, AABB aabb, Func<T, bool> filter)
    {
        //计算指定范围的AABB包围盒处于四叉树的哪个位置
        //检索过程往往是一个从局部到整体的过程，TOP-BOTTOM
        int quadrant = GetQuadrantIndex(aabb);

        //判断四叉树子节点是否存在
        if (_children[0] != null)
        {
            //如果当前检索范围AABB跨越了多个象限
            if (quadrant == -1)
            {
                //那么说明目标位置对象可能存在于子四叉树中

                //四叉树子节点列表中的四个子节点继续检索
                _children[0].Retrieve(rzt, aabb, filter);
                _children[1].Retrieve(rzt, aabb, filter);
                _children[2].Retrieve(rzt, aabb, filter);
                _children[3].Retrieve(rzt, aabb, filter);
            }
            else
            {
                //反之，目标对象肯定存在于当前子四叉树之内
                _children[quadrant].Retrieve(rzt, aabb, filter);
            }
        }

        //如果没设定过滤函数，那么所有找到的检索数据都会加入检索结果
        if (filter != null)
        {
            // Only items for which filter returns true are added.
            for (int i = 0, n = _objectList.Count; i < n; i++)
            {
                T t = _objectList[i];

                //因为对于gun射击这种涉及特殊需要剔除某个对象的情况较少，所以设定过滤模式处理
                if (filter(t))
                {
                    rzt.Add(t);
                }
            }
        }
        else
        {
            //非过滤模式下不做判断，直接加入到链表中
            rzt.AddRange(_objectList);
        }
    }

    /// <summary>
    ///     从四叉树缓冲池中创建四叉树结点，如果缓冲池中没有，那么创建新结点
    /// </summary>
    /// <param name="parent">父节点对象</param>
    /// <param name="aabb">四叉树范围包围盒</param>
    /// <returns>返回四叉树对象</returns>
    private QuadTree<T> CreateQT(QuadTree<T> parent, AABB aabb)
    {
        // The pool lives on the root, so nodes freed under any branch can be reused anywhere in
        // the tree. Each reused node is reset with this node's maxDepth.
        if (_root._cacheQTQueue != null && _root._cacheQTQueue.Count > 0)
        {
            //优先从四叉树结点缓冲池中取对象
            QuadTree<T> qt = _root._cacheQTQueue.Dequeue();
            qt.Reset(parent, aabb, maxDepth);
            return qt;
        }

        //缓冲池中无结点对象，创建新的
        return new QuadTree<T>(parent, aabb, maxDepth);
    }

    /// <summary>
    ///     释放结点至缓冲池中
    /// </summary>
    /// <param name="qt">四叉树对象</param>
    private void DestroyQT(QuadTree<T> qt)
    {
        // The queue is made on the first release, so a tree that is never cleared holds no pool.
        if (_root._cacheQTQueue == null)
        {
            _root._cacheQTQueue = new Queue<QuadTree<T>>();
        }

        _root._cacheQTQueue.Enqueue(qt);
    }
}
