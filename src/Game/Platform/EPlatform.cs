// Project type (platform id): written from src/'s calls.
namespace Game.Platform
{
    public enum EPlatform : byte
    {
        Editor,
        Android,
        iOS
    }
}
