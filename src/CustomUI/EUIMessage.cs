// Project type (UI event kinds): written from src/'s calls.
namespace CustomUI
{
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
