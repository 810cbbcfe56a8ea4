/*
 * Supplies payload objects for animation and action events. Each G overload writes its arguments
 * into one static instance of its payload type and returns that same instance, so nothing is
 * allocated per event. A payload stays valid only until the next call of the same overload, so a
 * handler that keeps one must copy its fields first.
 */
using UnityEngine;

namespace Game.Scene.Ani
{
	public abstract class GBEventDataBase
	{
		protected GBEventDataBase() {		
		}
	}

	//动作变化通知数据
	public class AniEventData : GBEventDataBase
	{
		public AnimationObject animObj;
		public string preAnimName;
		public string nowAnimName;
		public WrapMode preWrapMode;
	}

	// 播放动画为空
	public class AniIsNullEventData : GBEventDataBase
	{
		public AnimationObject animObj;
		public string playAnimName;
	}

	//动作切换
	public class AniChangeEventData : GBEventDataBase
	{
		public AnimationObject animObj;
		public string preAnimName;
		public string nowAnimName;
		public WrapMode wrapMode;
		public bool   bClearPreAnim;
		public float  fFadeTime;
		public QueueMode queueMode;
	}

	//动作开始
	public class ActionEvent : GBEventDataBase
	{
		public int actionType;
	}

	//动作切换
	public class ActionChangeEvent : GBEventDataBase
	{
		public int preActionType;
		public int curActionType;
	}

	//gpu动画播放开始结束数据
	public class GpuAniEventData : GBEventDataBase
	{
		public string preAnimName;
		public string nowAnimName;
	}


	public static class GBEventData
	{
		/// <summary>
		/// This one instance is shared by every call of the matching G; each later call overwrites
		/// its fields.
		/// </summary>
		private static AniEventData aniEventData = new AniEventData ();
		public static AniEventData G(AnimationObject obj, string preName, string nowName, WrapMode preWrapMode)
		{
			aniEventData.animObj = obj;
			aniEventData.preAnimName = preName;
			aniEventData.nowAnimName = nowName;
			aniEventData.preWrapMode = preWrapMode;
			return aniEventData;
		}

		private static AniIsNullEventData aniIsNullEventData = new AniIsNullEventData ();
		/// <summary>
		/// The same reuse rule applies here. If two objects report a missing clip in a row, the
		/// second call overwrites the first one's animObj and playAnimName.
		/// </summary>
		public static AniIsNullEventData G(AnimationObject obj, string playName)
		{
			aniIsNullEventData.animObj = obj;
			aniIsNullEventData.playAnimName = playName;
			return aniIsNullEventData;
		}

		private static AniChangeEventData aniChangeEventData = new AniChangeEventData ();
		/// <summary>
		/// All seven fields are written on every call, so no value carries over from an earlier
		/// switch.
		/// </summary>
		public static AniChangeEventData G( AnimationObject obj, string preName, string nowName,
			WrapMode wMode, bool clear, float fadeTime, QueueMode qMode)
		{
			aniChangeEventData.animObj = obj;
			aniChangeEventData.preAnimName = preName;
			aniChangeEventData.nowAnimName = nowName;
			aniChangeEventData.wrapMode = wMode;
			aniChangeEventData.bClearPreAnim = clear;
			aniChangeEventData.fFadeTime = fadeTime;
			aniChangeEventData.queueMode = qMode;
			return aniChangeEventData;
		}

		private static ActionEvent actionEventData= new ActionEvent();
		public static ActionEvent G(int actionType)
		{
			actionEventData.actionType = actionType;
			return actionEventData;
		}

		private static ActionChangeEvent actionChangeEvent = new ActionChangeEvent ();
		public static ActionChangeEvent G(int preActionType, int curActionType)
		{
			actionChangeEvent.preActionType = preActionType;
			actionChangeEvent.curActionType = curActionType;
			return actionChangeEvent;
		}

		private static GpuAniEventData gpuAniEventData = new GpuAniEventData ();
		/// <summary>
		/// Carries only the names; unlike the other animation payloads, it holds no
		/// AnimationObject.
		/// </summary>
		public static GpuAniEventData G(string preName, string nowName)
		{
			gpuAniEventData.preAnimName = preName;
			gpuAniEventData.nowAnimName = nowName;
			return gpuAniEventData;
		}
	}
}
