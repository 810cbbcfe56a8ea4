// Callback for a change of fps.
namespace Common
{
    public delegate void OnFPSChanged(int fps);
}
