// The rectTransform() extension.
using UnityEngine;

namespace Game.Comp
{
    public static class ComponentExtensions
    {
        /// <summary>
        /// Yields null, not an exception, when the transform is a plain Transform.
        /// </summary>
        public static RectTransform rectTransform(this Component c) => c.transform as RectTransform;
    }
}
