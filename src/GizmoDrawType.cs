// Shape drawn by DebugGizmoComp.
public enum GizmoDrawType
{
    line,
    ray,
    sphere,
    triangle,
    rect
}
