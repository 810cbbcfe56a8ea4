// End-of-move callback.
namespace Game.Comp
{
    public delegate void MoveEndCallBack(int id, bool ok);
}
