// Project type (fps change callback): written from src/'s calls.
namespace Common
{
    public delegate void OnFPSChanged(int fps);
}
