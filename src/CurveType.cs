// Curve function for LineRenderController.
public enum CurveType
{
    Sin,
    Cos,
    Tan,
    Ctan
}
