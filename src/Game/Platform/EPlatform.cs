// Platform id.
namespace Game.Platform
{
    /// <summary>
    /// Stored in a byte: Editor is 0, Android 1, iOS 2.
    /// </summary>
    public enum EPlatform : byte
    {
        Editor,
        Android,
        iOS
    }
}
