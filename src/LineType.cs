// Line space for LineRenderController.
public enum LineType
{
    TwoD,
    ThreeD
}
