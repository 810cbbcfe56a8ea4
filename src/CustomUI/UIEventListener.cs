/*
 * Static wrappers that fetch the UIEventTrigger on a Transform and forward registering, removing
 * and clearing listeners to it; because Get adds the component when it is missing, even Off or
 * Clear on a bare control attaches a trigger.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityBase.Event;

namespace CustomUI
{
	public class UIEventListener
	{
		//注册一个UI消息监听
		public static void On(EUIMessage msg,Transform control,EvtCallback func,object attachParam = null,bool once = false)
		{
			UIEventTrigger.Get(control).On(msg, func, attachParam, once);
		}

		//解除一个UI消息监听
		public static void Off(EUIMessage msg, Transform control, EvtCallback func)
		{
			UIEventTrigger.Get(control).Off(msg, func);
		}

		//清楚一个UI所有消息监听
		public static void Clear(Transform control)
		{
			UIEventTrigger.Get(control).Clear();
		}
	}
}
