// Project type (shape drawn by DebugGizmoComp): written from src/'s calls.
public enum GizmoDrawType
{
    line,
    ray,
    sphere,
    triangle,
    rect
}
