// Stand-in for TextMesh Pro (TMPro): written from src/'s calls.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;

        private const float FontSize = 36f;

        // A plain estimate, nothing is laid out: half the font size per character of the longest line,
        // and 1.2 times the font size per line.
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (var line in Lines())
                {
                    longest = Mathf.Max(longest, line.Length);
                }
                return longest * FontSize * 0.5f;
            }
        }

        public float preferredHeight => string.IsNullOrEmpty(text) ? 0f : Lines().Length * FontSize * 1.2f;

        private string[] Lines()
        {
            return (text ?? string.Empty).Split('\n');
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
