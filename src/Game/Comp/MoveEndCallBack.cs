// Project type (end-of-move callback): written from src/'s calls.
namespace Game.Comp
{
    public delegate void MoveEndCallBack(int id, bool ok);
}
