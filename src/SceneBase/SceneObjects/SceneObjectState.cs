// Model object life state.
namespace SceneBase.SceneObjects
{
    public enum SceneObjectState
    {
        None,
        Running,
        Destory
    }
}
