// Project type (curve function for LineRenderController): written from src/'s calls.
public enum CurveType
{
    Sin,
    Cos,
    Tan,
    Ctan
}
