/*
 * Toggle that shows its state by switching between three graphic groups: graphic for off,
 * graphicSelect for on and an optional graphicDisable for non-interactable. PlayEffect sets the
 * alpha of every Graphic under each group, instantly or by a short fade, so exactly one group is
 * shown, and SetColorTween tints only that group. Clicks and submits flip isOn through
 * InternalToggle, and Set then swaps targetGraphic and replays the effect. The text property is
 * written into every TextMeshProUGUI under the three groups via ProcessThreeStateText.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using TMPro;


namespace UnityEngine.UI
{
    public class UIToggle : UIGroupElement, IPointerClickHandler, ISubmitHandler, ICanvasElement
    {
        public enum ToggleTransition
        {
            None,
            Fade
        }

        /// <summary>
        /// threeState is 0 for texts under graphic, 1 under graphicSelect and 2 under
        /// graphicDisable.
        /// </summary>
        public delegate void StateTextCallBack(int threeState, TextMeshProUGUI text);

        public Graphic graphic;
        public Graphic graphicSelect;
        public Graphic graphicDisable;

        public ToggleTransition toggleTransition = ToggleTransition.Fade;

        [SerializeField]
        [TextArea(3,10)]
        protected string m_Text = string.Empty;

        protected UIToggle()
        { }

        public virtual void Rebuild(CanvasUpdate executing)
        { }

        public virtual void LayoutComplete()
        { }

        public virtual void GraphicUpdateComplete()
        { }

        protected override void OnEnable()
        {
            base.OnEnable();
            PlayEffect(true);
        }
        
        /// <summary>
        /// Empty or null text is stored but UpdateLabel skips it, so the labels keep their previous
        /// text.
        /// </summary>
        public string text { get { return m_Text; } set { if (m_Text == value) return; m_Text = value; UpdateLabel(); } }
        
        protected override void Set(bool value, bool sendCallback)
        {
            // An unchanged value returns at once: no base Set, no target swap, no effect.
            if (isOn == value)
                return;
            base.Set(value,sendCallback);
            // Interactable toggles target the graphic matching isOn; otherwise the disabled
            // graphic, falling back to graphic when none is set.
            if (interactable)
            {
                targetGraphic = (isOn) ? (graphicSelect) : (graphic);                
            }
            else
            {
                targetGraphic = (graphicDisable != null) ? (graphicDisable) : (graphic);                
            }
            // The change is instant when transitions are off or when no callback was requested.
            PlayEffect(toggleTransition == ToggleTransition.None || !sendCallback);
        }

        private void PlayEffect(bool instant)
        {
            // Both graphic and graphicSelect are needed; graphicDisable is optional.
            if (graphicSelect == null || graphic == null)
                return;
            InstantClearState();
            // Fade length is 0.1 seconds, used only on the fading branch.
            float duration = instant ? 0f : 0.1f;
            Graphic[] selectGraphics = graphicSelect.GetComponentsInChildren<Graphic>();
            Graphic[] toggleGraphics = graphic.GetComponentsInChildren<Graphic>();
            Graphic[] disableGraphics = null;
            if(graphicDisable != null)
            {
                disableGraphics = graphicDisable.GetComponentsInChildren<Graphic>();
            }

            // Exactly one flag is true. Example: not interactable, isOn true and no graphicDisable
            // gives showOn, so the on group stays shown; with a graphicDisable set, only
            // showDisabled is true.
            bool showOff = (!isOn && (interactable || graphicDisable == null)),
                 showOn = (isOn && (interactable || graphicDisable == null)),
                 showDisabled = (!interactable && graphicDisable != null);

            // Outside play mode, or when instant, alphas are set directly; otherwise
            // CrossFadeAlpha fades them ignoring Time.timeScale.
            if (!Application.isPlaying || instant)
            {
                for (int i = 0; i < selectGraphics.Length;i++)
                {
                    selectGraphics[i].canvasRenderer.SetAlpha(showOn ? (1.0f) : (0.0f));
                }
                for (int i = 0; i < toggleGraphics.Length; i++)
                {
                    toggleGraphics[i].canvasRenderer.SetAlpha(showOff ? (1.0f) : (0.0f));
                }
                if (disableGraphics != null)
                {
                    for (int i = 0; i < disableGraphics.Length; i++)
                    {
                        disableGraphics[i].canvasRenderer.SetAlpha(showDisabled ? (1.0f) : (0.0f));
                    }
                }
            }
            else
            {
                for (int i = 0; i < selectGraphics.Length; i++)
                {                    
                    selectGraphics[i].CrossFadeAlpha(showOn ? (1.0f) : (0.0f), duration, true);
                }
                for (int i = 0; i < toggleGraphics.Length; i++)
                {
                    toggleGraphics[i].CrossFadeAlpha(showOff ? (1.0f) : (0.0f), duration, true);
                }
                if(disableGraphics != null)
                {
                    for (int i = 0; i < disableGraphics.Length; i++)
                    {
                        disableGraphics[i].CrossFadeAlpha(showDisabled ? (1.0f) : (0.0f), duration, true);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same visibility flags as PlayEffect and tints only the shown group, over
        /// colors.fadeDuration unless instant; the last argument true makes the tween include the
        /// target color's alpha.
        /// </summary>
        protected override void SetColorTween(Color targetColor,bool instant)
        {
            if (graphic == null || graphicSelect == null)
                return;
            Graphic[] selectGraphics = graphicSelect.GetComponentsInChildren<Graphic>();
            Graphic[] toggleGraphics = graphic.GetComponentsInChildren<Graphic>();
            Graphic[] disableGraphics = null;
            if (graphicDisable != null)
            {
                disableGraphics = graphicDisable.GetComponentsInChildren<Graphic>();
            }

            bool showOff = (!isOn && (interactable || graphicDisable == null)),
                 showOn = (isOn && (interactable || graphicDisable == null)),
                 showDisabled = (!interactable && graphicDisable != null);
            if (showOn)
            {
                for (int i = 0; i < selectGraphics.Length; i++)
                {
                    selectGraphics[i].CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
                }
            }
            else if(showOff)
            {
                for (int i = 0; i < toggleGraphics.Length; i++)
                {
                    toggleGraphics[i].CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
                }
            }
            else if(showDisabled)
            {
                if (disableGraphics != null)
                { 
                    for (int i = 0; i < disableGraphics.Length; i++)
                    {
                        disableGraphics[i].CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
                    }
                }
            }
        }


        protected override void Start()
        {
            // Brings the groups' alphas in line with the initial isOn and interactable state
            // without fading.
            PlayEffect(true);
        }

        private void InternalToggle()
        {
            // Inactive or non-interactable toggles neither play the sound nor flip.
            if (!this.IsActive() || !IsInteractable())
                return;
            PlayClickSound();
            isOn = !isOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            // The click event fires before the interactable check in InternalToggle, so it fires
            // even when the toggle does not flip.
            if(m_ClickEvent != null)m_ClickEvent.Invoke();
            InternalToggle();
        }
        
        public virtual void OnSubmit(BaseEventData eventData)
        {
            // Submit flips the toggle without raising the click event.
            InternalToggle();
        }

        public void ProcessThreeStateText(StateTextCallBack callBack)
        {
            if (graphic == null)
                return;
            // GetComponentsInChildren without arguments skips texts on inactive GameObjects.
            foreach (TextMeshProUGUI item in graphic.GetComponentsInChildren<TextMeshProUGUI>())
            {
                callBack(0, item);
            }
            foreach (TextMeshProUGUI selectItem in graphicSelect.GetComponentsInChildren<TextMeshProUGUI>())
            {
                callBack(1, selectItem);
            }
            // Unity's object truth test, so a missing or destroyed disabled graphic is skipped.
            if (graphicDisable)
            {
                foreach (TextMeshProUGUI disableItem in graphicDisable.GetComponentsInChildren<TextMeshProUGUI>())
                {
                    callBack(2, disableItem);
                }
            }            
        }

        

        public void SetNativeSize()
        {
            ProcessThreeStateText((int state,TextMeshProUGUI text) => {
                var label = text;
                if (label != null)
                {
                    // Pads the preferred size by 5 on each axis; a preferred 120 by 30 gives 125
                    // by 35.
                    label.rectTransform.sizeDelta = new Vector2(label.preferredWidth+5, label.preferredHeight+5);
                }
            });
        }

        private void UpdateLabel()
        {
            if (string.IsNullOrEmpty(m_Text))
                return;
            ProcessThreeStateText((int state,TextMeshProUGUI textComponent) => {                                                        
              textComponent.text = m_Text;  
                      
            });
        }
        Transform ICanvasElement.transform
        {
            get { return transform; }
        }
    }
}
