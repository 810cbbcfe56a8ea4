// UI event kinds.
namespace CustomUI
{
    /// <summary>
    /// Values run from 0 in declaration order, so inserting or reordering members renumbers the
    /// later ones.
    /// </summary>
    public enum EUIMessage
    {
        Click,
        Press,
        Down,
        Enter,
        Exit,
        Up,
        Select,
        UpdateSelect,
        Scroll,
        BeginDrag,
        Drag,
        EndDrag,
        ValueChanged
    }
}
