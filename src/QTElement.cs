/*
 * A moving rectangle that a quadtree can store. CreateQTElement clones the demo prefab, scales it
 * to the given size, places it and records half its width and height. Awake gives it a random
 * per-frame velocity, and Update bounces it inside a 120 by 80 area. The aabb property rebuilds
 * the box from the current local position on each read, so the box follows the movement. SetColor
 * and ResetColor tint a material instance for this element, and that instance is destroyed along
 * with the element.
 */
#region

using UnityEngine;

#endregion

public class QTElement : MonoBehaviour, IAABB
{
    /// <summary>
    ///     宽度一半
    /// </summary>
    private float halfW;

    /// <summary>
    ///     高度一半
    /// </summary>
    private float halfH;

    /// <summary>
    ///     包围盒
    /// </summary>
    private AABB _aabb;

    /// <summary>
    ///     随机运动的最小速度
    /// </summary>
    private const float SPEED_MIN = 0.05f;

    /// <summary>
    ///     随机运动的最大速度
    /// </summary>
    private const float SPEED_MAX = 0.2f;

    /// <summary>
    ///     速度
    /// </summary>
    private Vector2 _speed;

    /// <summary>
    ///     材质对象
    /// </summary>
    private Material _mat;

    /// <summary>
    ///     根据设置的宽度和高度创建一个四叉树元素
    /// </summary>
    /// <param name="x">标记对象所在三维空间位置的x坐标</param>
    /// <param name="y">标记对象所在三维空间位置的y坐标</param>
    /// <param name="width">对象宽度</param>
    /// <param name="height">对象高度</param>
    /// <returns>返回创建的本身对象</returns>
    public static QTElement CreateQTElement(float x, float y, float width, float height)
    {
        //实例化QTElement预制物体
        GameObject obj = Instantiate(QTDemo.Instance.qtElementModel);
        obj.SetActive(true);

        //设置该对象的尺寸
        obj.transform.localScale = new Vector3(width, height, 1);

        //设置该对象的坐标
        obj.transform.localPosition = new Vector3(x, y, 0);

        //将对象本身物体设置为四叉树的父对象
        obj.transform.SetParent(QTDemo.Instance.transform);

        QTElement qtEle = obj.GetComponent<QTElement>();

        //记录宽高的一半
        qtEle.halfW = width * 0.5f;
        qtEle.halfH = height * 0.5f;

        //计算包围对象的包围盒，Left,Right,Top,Bottom以二维四个方向的形式
        qtEle._aabb = new AABB(x - qtEle.halfW, x + qtEle.halfW, y - qtEle.halfH, y + qtEle.halfH);

        return qtEle;
    }

    /// <summary>
    ///     使本身图形对象范围可以作为qt元素随机应用在四叉树的某个结点中
    /// </summary>
    public AABB aabb
    {
        get
        {
            //获取当前图形对象本地坐标
            Vector2 center = transform.localPosition;

            //更新当前对象范围坐标
            _aabb.xMin = center.x - halfW;
            _aabb.xMax = center.x + halfW;
            _aabb.yMin = center.y - halfH;
            _aabb.yMax = center.y + halfH;

            //将坐标信息返回
            return _aabb;
        }
    }

    private void Awake()
    {
        //产生随机速度
        float speedX = UnityEngine.Random.Range(SPEED_MIN, SPEED_MAX);
        float speedY = UnityEngine.Random.Range(SPEED_MIN, SPEED_MAX);

        // Random.Range with ints excludes the upper bound, so this yields 0 or 1 and flips the
        // sign half the time.
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            speedX = -speedX;
        }

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            speedY = -speedY;
        }

        _speed = new Vector2(speedX, speedY);
    }

    public void SetColor(Color color)
    {
        if (_mat == null)
        {
            // Renderer.material makes a copy for this renderer on first access, and caching it
            // keeps one copy per element.
            _mat = GetComponent<MeshRenderer>().material;
        }

        _mat.color = color;
    }

    public void ResetColor()
    {
        if (_mat == null)
        {
            _mat = GetComponent<MeshRenderer>().material;
        }

        _mat.color = Color.white;
    }

    private void OnDestroy()
    {
        // The material instance made by Renderer.material goes with the element.
        if (_mat != null)
        {
            Destroy(_mat);
        }
    }

    /// <summary>
    ///     更新
    /// </summary>
    private void Update()
    {
        // Speed is added once per frame without deltaTime, so movement depends on the frame rate.
        Vector2 pos = transform.localPosition;

        Vector2 newPos = pos + _speed;

        // Each axis reverses when the next step would push an edge past 0 or past the limit. For
        // example, with halfW 2, x 117.9 and speed 0.15, the right edge would reach 120.05, which
        // is above 120. Speed becomes -0.15 and x moves to 117.75.
        if (newPos.x - halfW < 0 || newPos.x + halfW > 120)
        {
            _speed = new Vector2(-_speed.x, _speed.y);
        }

        if (newPos.y - halfH < 0 || newPos.y + halfH > 80)
        {
            _speed = new Vector2(_speed.x, -_speed.y);
        }

        newPos = pos + _speed;

        transform.localPosition = newPos;
    }
}
