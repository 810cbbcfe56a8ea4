/*
 * Extends Unity's EventTrigger so that each pointer, drag and select callback becomes a call to
 * Event with a matching EUIMessage, which reaches the listeners stored per message in an EvtCtrl.
 * A long press is built from three steps: OnPointerDown records the time, Update sends Press once
 * the hold reaches the threshold, and OnPointerUp or OnPointerExit cancel it. Awake hooks the
 * value-change events of a Toggle or ScrollRect on the same object into the ValueChanged message.
 * OnDestroy unhooks those events and disposes every listener controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityBase.Event;

namespace CustomUI
{
	public class UIEventTrigger : EventTrigger
	{
		#region  Data

		/// <summary>
		/// Hold threshold in seconds; for example, a press starting at Time.time 3.0 sends Press on
		/// the first frame where Time.time is 3.5 or later.
		/// </summary>
		private float m_PressDurationTime = 0.5f;
		private bool m_IsPointerDown = false;
		/// <summary>
		/// Keeps Press to at most one per press; only OnPointerDown resets it.
		/// </summary>
		private bool m_IsPressTriggered = false;
		private float m_LastPressStartTime = 0;

		//事件控制器映射
		private Dictionary<EUIMessage, EvtCtrl> _evtCtrlDic = new Dictionary<EUIMessage, EvtCtrl>();

		#endregion

		#region Mono

		private void Update()
		{
			if (m_IsPointerDown && !m_IsPressTriggered)
			{
				// Time.time is scaled time, so a timeScale of 0 holds back Press indefinitely.
				if (Time.time - m_LastPressStartTime >= m_PressDurationTime)
				{
					m_IsPressTriggered = true;
					Event(EUIMessage.Press, null);
				}
			}

		}

		private void Awake()
		{
			AddValueChange();
		}

		private void OnDestroy()
		{
			// Listeners are unhooked from the Toggle and ScrollRect before the controllers are
			// disposed.
			RemoveValueChange();
			Clear();
		}

		#endregion

		#region Function

		//获取或添加UI事件触发器
		public static UIEventTrigger Get(Transform tran)
		{
			UIEventTrigger triger = tran.GetComponent<UIEventTrigger>();
			// Unity's overloaded null check also treats a destroyed component as missing.
			if (triger == null)
			{
				triger = tran.gameObject.AddComponent<UIEventTrigger>();
			}
			return triger;
		}

		//注册一个UI消息监听
		public void On(EUIMessage msg, EvtCallback func, object param,bool once = false)
		{
			// A null callback is ignored rather than stored.
			if (func == null)
			{
				return;
			}
			EvtCtrl ctrl = null;
			if (!_evtCtrlDic.TryGetValue(msg, out ctrl))
			{
				ctrl = new EvtCtrl();
				_evtCtrlDic[msg] = ctrl;
			}
			ctrl.On((int)msg, func, param, once);
		}

    
		//解除一个UI消息监听
		public void Off(EUIMessage msg, EvtCallback func)
		{
			if (func == null)
			{
				return;
			}
			EvtCtrl ctrl = null;
			// Removing from a message that was never registered does nothing, and a controller
			// left with no listeners stays in the dictionary.
			if (_evtCtrlDic.TryGetValue(msg, out ctrl))
			{
				ctrl.Off((int)msg, func);
			}

		}

		//发送一个EventSystem事件
		public void Event(EUIMessage msg, object eventData)
		{
			EvtCtrl ctrl = null;
			// Sending a message that has no controller is a silent no-op.
			if (_evtCtrlDic.TryGetValue(msg, out ctrl))
			{
				ctrl.Event((int)msg, eventData);
			}
		}

		//清楚一个UI所有消息监听
		public void Clear()
		{
			if(null == _evtCtrlDic)
			{
				return;
			}

			// Each controller is disposed before the dictionary is emptied, so later On calls
			// start with fresh controllers.
			foreach(var element in _evtCtrlDic.Values)
			{
				element.Dispose();
			}
			_evtCtrlDic.Clear();
		}

		#endregion

		#region  Override

		//点击
		public override void OnPointerClick(PointerEventData eventData)
		{
			Event(EUIMessage.Click, eventData);
		}

		//按下
		public override void OnPointerDown(PointerEventData eventData)
		{
			m_IsPointerDown = true;
			m_IsPressTriggered = false;
			m_LastPressStartTime = Time.time;
			Event(EUIMessage.Down, eventData);
		}

		//进入
		public override void OnPointerEnter(PointerEventData eventData)
		{
			Event(EUIMessage.Enter, eventData);
		}

		//离开
		public override void OnPointerExit(PointerEventData eventData)
		{
			// Leaving the control also cancels a pending long press, so dragging off before 0.5
			// seconds prevents Press.
			m_IsPointerDown = false;
			Event(EUIMessage.Exit, eventData);
		}

		//抬起
		public override void OnPointerUp(PointerEventData eventData)
		{
			m_IsPointerDown = false;
			Event(EUIMessage.Up, eventData);
		}

		//滚轮滚动
		public override void OnScroll(PointerEventData eventData)
		{
			Event(EUIMessage.Scroll, eventData);
		}

		//开始拖拽
		public override void OnBeginDrag(PointerEventData eventData)
		{
			Event(EUIMessage.BeginDrag, eventData);
		}

		//拖拽
		public override void OnDrag(PointerEventData eventData)
		{
			Event(EUIMessage.Drag, eventData);
		}

		//结束拖拽
		public override void OnEndDrag(PointerEventData eventData)
		{
			Event(EUIMessage.EndDrag, eventData);
		}

		//选中控件
		public override void OnSelect(BaseEventData eventData)
		{
			Event(EUIMessage.Select, eventData);
		}

		//选中控件时更新
		public override void OnUpdateSelected(BaseEventData eventData)
		{
			Event(EUIMessage.UpdateSelect, eventData);
		}


		//Bool事件
		private void OnValueChanged(bool isOn)
		{
			// Both overloads share the ValueChanged message, so listeners receive a bool from a
			// Toggle or a Vector2 from a ScrollRect.
			Event(EUIMessage.ValueChanged, isOn);
		}

        //V2Float事件
        private void OnValueChanged(Vector2 v2)
        {
            Event(EUIMessage.ValueChanged, v2);
        }

        //添加值改变事件
        private void AddValueChange()
        {
            // Only a Toggle or ScrollRect present when Awake runs gets hooked; overload resolution
            // picks the bool handler for Toggle and the Vector2 handler for ScrollRect.
            Toggle toggle = gameObject.GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.onValueChanged.AddListener(OnValueChanged);
            }

            ScrollRect scrollRect = gameObject.GetComponent<ScrollRect>();
            if(scrollRect != null)
            {
                scrollRect.onValueChanged.AddListener(OnValueChanged);
            }
        }

	private void RemoveValueChange()
  	{
		Toggle toggle = gameObject.GetComponent<Toggle>();
		if (toggle != null)
		{
			toggle.onValueChanged.RemoveListener(OnValueChanged);
		}

		ScrollRect scrollRect = gameObject.GetComponent<ScrollRect>();
		if(scrollRect != null)
		{
			scrollRect.onValueChanged.RemoveListener(OnValueChanged);
		}
  	}

		#endregion
	}
}
