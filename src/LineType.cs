// Project type (line space for LineRenderController): written from src/'s calls.
public enum LineType
{
    TwoD,
    ThreeD
}
