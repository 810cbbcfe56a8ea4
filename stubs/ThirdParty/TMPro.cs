// Stand-in for TextMesh Pro (TMPro): written from src/'s calls.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        protected string m_text = string.Empty;

        public virtual string text
        {
            get { return m_text; }
            set
            {
                if (m_text == value)
                {
                    return;
                }
                m_text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public float fontSize { get; set; } = 36f;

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
                return longest * fontSize * 0.5f;
            }
        }

        public float preferredHeight => string.IsNullOrEmpty(m_text) ? 0f : Lines().Length * fontSize * 1.2f;

        private string[] Lines()
        {
            return (m_text ?? string.Empty).Split('\n');
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
