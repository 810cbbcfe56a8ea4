/*
 * A floating label that follows a world position on screen. DoFloat stores the position and runs
 * an optional callback, and LateUpdate converts it each frame through MyUnity.WorldToUIPos and
 * adds offset to place this RectTransform. Reset empties the text, recentres the inner _floatUI
 * and moves the object to the end of its siblings.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

    /// <summary>
    /// 飘字
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class UIFloatItem : MonoBehaviour
    {
        #region Unity
        private RectTransform _rectTrans;
        private Vector3 _scenePos;

	    [SerializeField]
	    private RectTransform _floatUI;
	    [SerializeField]
	    private Text _textContent;


        public RectTransform floatUI {
			get {
				return _floatUI;
			}
		}
	    public Vector2 offset = Vector2.zero;
        private void Awake()
        {
            _rectTrans = GetComponent<RectTransform>();


        }

        private void LateUpdate()
        {
		    // Doing this in LateUpdate uses the position after this frame's Update calls. Before
		    // DoFloat runs, _scenePos is the world origin.
		    _rectTrans.anchoredPosition = MyUnity.WorldToUIPos(_scenePos) + offset;
   
	    }
        #endregion

        public void DoFloat(Vector3 worldPos, Action action = null)
        {
            _scenePos = worldPos;

            if (action != null)	
                action();
        }

        public void SetContent(string content)
        {
            if (_textContent != null)
            {
                _textContent.text = content;
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            if (_textContent != null)
                _textContent.text = null;

		    _floatUI.anchoredPosition = Vector2.zero;
	    
		    // The last sibling is drawn over the others under the same parent.
		    transform.SetAsLastSibling();
	    }

	
	    /// <summary>
        /// 0 = FloatTxt 初始类型
        /// 1 = FloatTxtUpGreen 向上飘 进度条
        /// 2 = FloatTxtHeight 收到伤害变红
        /// 3 = FloatTip 提示
        /// 4 = FloatDamage 增加数字
        /// 5 = FloatTalk 说话
        /// 6 = FloadIconFly 资源飘
        /// 7 = floatDown 向下飘
        /// 8 = floatEffects 血条特殊效果
        /// </summary>
        public int type;
    }
