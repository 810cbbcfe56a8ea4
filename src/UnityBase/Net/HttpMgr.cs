// The project's own framework (UnityBase.Net): created by UB, no member is used by src/.
namespace UnityBase.Net
{
    public class HttpMgr
    {
    }
}
