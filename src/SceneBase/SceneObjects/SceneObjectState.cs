// Project type (model object life state): written from src/'s calls.
namespace SceneBase.SceneObjects
{
    public enum SceneObjectState
    {
        None,
        Running,
        Destory
    }
}
