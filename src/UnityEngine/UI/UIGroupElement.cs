// Selectable with an on state, base of UIToggle.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class UIGroupElement : Selectable
    {
        /// <summary>
        /// Written through Set; the isOn setter asks for a callback, but this base Set ignores
        /// sendCallback and only stores the value.
        /// </summary>
        [SerializeField]
        protected bool m_IsOn;
        [SerializeField]
        protected string m_ClickSound = string.Empty;
        [SerializeField]
        protected UnityEvent m_ClickEvent = new UnityEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        protected virtual void Set(bool value, bool sendCallback)
        {
            m_IsOn = value;
        }

        /// <summary>
        /// Only ColorTint is handled, and not while inactive in the hierarchy; Normal and any state
        /// not listed use normalColor.
        /// </summary>
        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            if (!gameObject.activeInHierarchy || transition != Transition.ColorTint)
            {
                return;
            }
            ColorBlock cb = colors;
            Color c;
            switch (state)
            {
                case SelectionState.Highlighted: c = cb.highlightedColor; break;
                case SelectionState.Pressed: c = cb.pressedColor; break;
                case SelectionState.Selected: c = cb.selectedColor; break;
                case SelectionState.Disabled: c = cb.disabledColor; break;
                default: c = cb.normalColor; break;
            }
            // Color times float scales all four channels: a colorMultiplier of 2 turns grey (0.5,
            // 0.5, 0.5, 1) into (1, 1, 1, 2).
            SetColorTween(c * cb.colorMultiplier, instant);
        }

        protected virtual void SetColorTween(Color targetColor, bool instant)
        {
            if (targetGraphic != null)
            {
                // Instant changes use zero duration; the two trues ignore time scale and fade
                // alpha too.
                targetGraphic.CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
            }
        }

        protected void PlayClickSound()
        {
            // No sound plays when the name is empty or there is no sound manager.
            if (!string.IsNullOrEmpty(m_ClickSound) && GI.soundMgr != null)
            {
                GI.soundMgr.PlaySound(m_ClickSound);
            }
        }
    }
}
