/*
 * Records the latest shape to draw, with up to four points, a radius and a colour. Each Draw
 * method sets the shape kind and overwrites only the fields that shape uses, so the others keep
 * values from earlier calls.
 */
using UnityEngine;
/// <summary>
/// 绘制gizmo组件
/// </summary>
public class DebugGizmoComp : MonoBehaviour {

    private GizmoDrawType _drawType;
    private Vector3 _a;
    private Vector3 _b;
    private Vector3 _c;
    private Vector3 _d;
    private float _r;
    /// <summary>
    /// Red until SetColor is called.
    /// </summary>
    private Color _color=Color.red;

    public void SetColor(Color color)
    {
        _color = color;
    }

    public void DrawLine(Vector3 a,Vector3 b)
    {
        _drawType = GizmoDrawType.line;
        _a = a;
        _b = b;
    }

    public void DrawRay(Vector3 a,Vector3 b)
    {
        _drawType = GizmoDrawType.ray;
        _a = a;
        _b = b;
    }

    public void DrawSphere(Vector3 a, float r)
    {
        _drawType = GizmoDrawType.sphere;
        _a = a;
        _r = r;
    }

    public void DrawTriangle(Vector3 a,Vector3 b,Vector3 c)
    {
        _drawType = GizmoDrawType.triangle;
        _a = a;
        _b = b;
        _c = c;
    }

    public void DrawRect (Vector3 a,Vector3 b,Vector3 c,Vector3 d)
    {
        _drawType = GizmoDrawType.rect;
        _a = a;
        _b = b;
        _c = c;
        _d = d;
    }

    
}
