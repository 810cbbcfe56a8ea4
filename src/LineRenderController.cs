/*
 * Lays a LineRenderer path from Head to Tail, in edit mode as well as play. RenderLine stores the
 * endpoints, direction, length and point spacing in fields. Render2D then bends points along the
 * line by a chosen curve, while Render3D scatters them randomly. Start draws once; LateUpdate
 * redraws each frame while UpdatePos is set and the ends differ, and otherwise clears the line
 * when UpdatePos is set.
 */
using UnityEngine;
 
[ExecuteInEditMode]
public class LineRenderController : MonoBehaviour {

    public GameObject Head;
    public GameObject Tail;
    public CurveType typeCurve;
    public LineType typeLine;
    public bool UpdatePos = false;
    public float lineRenderInsideCount = 10;
    public float scaleCircla = 1;
    public float circlaNum = 1;
    private int LineRenderCOunt = 2;
    private float pai = 3.1415926F;
    private LineRenderer m_lineRender;
    private Vector3 startPoint;
    private Vector3 endPoint;
    private float totolPointCount;
    private float completeDistance;
    private float alpha;
    private float blockDistance;
    private Vector3 directionStartToEnd;
    private float distanceStartEndY;
    void Start()
    {
        m_lineRender = gameObject.GetComponent<LineRenderer>();
        if (m_lineRender == null) 
        {
            m_lineRender = gameObject.AddComponent<LineRenderer>();
        }
        RenderLine();
    }
    void LateUpdate()
    {
        if (Head == null || Tail == null)
            return;
        // Coincident ends would make completeDistance zero, which the spacing and curve math
        // divide by, so the line is cleared instead.
        if (UpdatePos && Head.transform.position != Tail.transform.position)
        {
            RenderLine ();
        }
        else
        {
            if(UpdatePos && m_lineRender!=null)
                m_lineRender.SetVertexCount(0);
        }
    }

    void RenderLine()
    {
        // Points are the two ends plus lineRenderInsideCount; with 10 inside points and ends 22
        // apart, 12 vertices sit 2 units apart.
        startPoint = Head.transform.position;
        endPoint = Tail.transform.position;
        //全程经历的点数 
        totolPointCount = LineRenderCOunt + lineRenderInsideCount;
        //首尾的方向
        directionStartToEnd = (endPoint - startPoint).normalized;
        //首尾之间的距离
        completeDistance = Vector3.Distance(startPoint, endPoint);
        //全程的二分之一，用于计算偏移量
        alpha = completeDistance / 2;
        //每一份占的长度 surplus余下受影响的路程
        blockDistance = completeDistance / (totolPointCount - 1);
        distanceStartEndY = endPoint.y - startPoint.y;
        //设置顶点数量
        m_lineRender.SetVertexCount((int)totolPointCount);

        switch (typeLine)
        {
            case LineType.TwoD:
                Render2D();
                break;
            case LineType.ThreeD:
                Render3D();
                break;
            default:
                Render2D();break;
        }
    }


    #region render methold
    void Render2D()
    {
        //偏移量
        float curvedOffset = 0;
        int i = 0;
        //首尾的方向
        Vector3 directionOffset;
        float current;
        float currentNew;
        while (i < (int)totolPointCount)
        {
            //按比例增加的路程
            current = i * blockDistance;
            // Maps distance 0..completeDistance to -circlaNum..+circlaNum. With circlaNum 1, Sin
            // spans one full period and is zero at the head, middle and tail, Cos is Sin mirrored,
            // and Ctan forms one arch that peaks at 1 in the middle.
            currentNew = (current - alpha) / alpha * circlaNum;
            Vector3 vectorBlockmove = directionStartToEnd * current;
            switch (typeCurve)
            {
                case CurveType.Sin:
                    curvedOffset = Mathf.Sin(pai * currentNew);
                    break;
                case CurveType.Cos:
                    curvedOffset = Mathf.Cos(pai * (currentNew + 0.5f));
                    break;
                case CurveType.Tan:
                    curvedOffset = Mathf.Tan(pai * currentNew);
                    break;
                case CurveType.Ctan:
                    curvedOffset = Mathf.Cos(pai * 0.5f * currentNew);
                    break;
                default:
                    curvedOffset = Mathf.Sin(pai * currentNew);
                    break;
            }
            curvedOffset *= scaleCircla;
            // Adds a ramp that grows linearly to distanceStartEndY over the length.
            curvedOffset += distanceStartEndY* (current / completeDistance);
            //首尾的方向
            directionOffset = directionStartToEnd * (-distanceStartEndY * curvedOffset / completeDistance);
            // directionOffset slides the point along the head-to-tail direction in proportion to
            // the offset and the height difference; it is zero when head and tail are level, which
            // leaves a pure vertical wave.
            curvedOffset += directionOffset.y;
            float x =vectorBlockmove.x + directionOffset.x;
            float z = vectorBlockmove.z + directionOffset.z;
            // The along-line vector's y is dropped; height comes only from curvedOffset, relative
            // to the head.
            Vector3 pos = Head.transform.position + new Vector3(x, curvedOffset, z);
            m_lineRender.SetPosition(i, pos);
            i++;
        }
    }
    void Render3D()
    {
        int i = 0;
        while (i < (int)totolPointCount)
        {
            float current = i * blockDistance;
            float currentNew = (current - alpha) / alpha;
            Vector3 vectorBlockmove=directionStartToEnd * i * blockDistance;
            float z = vectorBlockmove.z;
            // x and y are drawn anew on every call, so with UpdatePos set the line jitters each
            // frame within 10 units of the head's x and y.
            float x = Random.Range(-10f, 10f);
            float y = Random.Range(-10f, 10f);
            Vector3 pos = Head.transform.position + new Vector3(x, y, z);//随机位移量
            m_lineRender.SetPosition(i, pos);
            i++;
        }
    }
    #endregion
}
