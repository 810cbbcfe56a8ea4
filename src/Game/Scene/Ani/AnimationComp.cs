/*
 * Drives the legacy Unity Animation of its owning AnimationObject. It handles forward and reverse
 * plays with cross-fades, tracks the current and previous clip name and state, and raises start,
 * change, end and missing-name events through the owner's evtCtrl. Added binds the owner and
 * subscribes the handlers, Removed undoes both, and every other method relies on that binding in
 * between. A play asked for before any Animation exists is stored, then replayed from a timer
 * callback scheduled on MainBodyAttached, which also reapplies the global speed factor. Update
 * polls the current state every frame to raise the end event.
 */
using UnityEngine;
using UnityBase;
using UnityBase.Timer;
using UnityBase.Log;
using SceneBase.Components;

namespace Game.Scene.Ani
{
    public class AnimationComp : FrameComponent
    {
     

        protected AnimationObject m_AnimObject;

        /// <summary>
        /// Pending request, together with m_TryAnimName and m_speed. Both play methods write it
        /// while the owner has no Animation, and RePlayerAnimation reads it back. Only Removed
        /// clears it, so each later attach replays the last stored request again.
        /// </summary>
        private float m_fTryFadeTime = 0;
        private WrapMode m_TryWrapMode = WrapMode.Default;
        private bool m_TryClearPreAnim = false;

        /// <summary>
        /// States of the clip now playing and the one before it. Update reads the current one's
        /// enabled flag and the previous one's wrap mode. In the same-clip ClearPreAnim branches
        /// both end up pointing at the same clip.
        /// </summary>
        protected AnimationState m_CurAnimState;
        protected AnimationState m_PreAnimState;
        protected string m_AnimName = "";
        /// <summary>
        /// While true, both play methods return before anything else, so a request made while
        /// locked is dropped rather than stored for the replay after attach.
        /// </summary>
        protected bool m_bLockAnimation = false;
        /// <summary>
        /// Holds what CrossFadeQueued returned for the last ClearPreAnim forward play, or for the
        /// restart in AnimationObject.visible; plays made through CrossFade leave the old value in
        /// place.
        /// </summary>
        private AnimationState m_curQueuedAnimationState = null;
        private string m_TryAnimName = "";
        /// <summary>
        /// True after PlayBackAnimation and false after PlayAnimation, even when they only store a
        /// deferred request; it picks the replay path and the sign of GetPlayAnimationSpeed.
        /// </summary>
        protected bool m_bIsPlayback = false;
        private float m_speed = 1;
        protected string m_PreAnimName = "";
        /// <summary>
        /// Global non-negative speed factor; SetPlayAnimationSpeed rejects negatives and reverse
        /// plays use its negation.
        /// </summary>
        protected float m_AniSpeed = 1.0f;
        private bool m_bEndRaised = false;

        public AnimationComp()
        {
            compName = "AnimationComp";
        }

        public override void ResetData()
        {
            base.ResetData();
        }

        private void OnMainBodyAttached(object value, System.Object attachParam)
        {
            // The replay does not run inside the attach event but from a timer callback; Removed
            // calls ClearUpdateTimer with the same callback.
            GI.timerMgr.DoFrameNext(RePlayAnimation, null, 0, true, false, 0);
        }

        /// <summary>
        /// Replays the stored request and only then reapplies m_AniSpeed to every state, so the
        /// global factor wins over the speed argument just set: a deferred PlayAnimation with speed
        /// 2 while m_AniSpeed is 1 ends with the state at speed 1.
        /// </summary>
        private void RePlayAnimation(object args, TimerHandler timer)
        {
            RePlayerAnimation();
            ReSetPlayAnimationSpeed();
        }

        /// <summary>
        /// Empty hook for subclasses, called from OnAnimationEnd.
        /// </summary>
        protected virtual void AnimationEnd(AnimationObject anim, string nowName, string preName, WrapMode preWrapMode)
        {

        }

        /// <summary>
        /// Empty hook for subclasses, called from OnAnimationStart.
        /// </summary>
        protected virtual void AnimationStart(AnimationObject anim, string nowName, string newName)
        {

        }

        /// <summary>
        /// Handles AnimationEnd from the owner's evtCtrl, including the ones Update raises, by
        /// unpacking AniEventData and calling the virtual hook.
        /// </summary>
        private void OnAnimationEnd(object value, object param)
        {
            AniEventData eData = value as AniEventData;
            AnimationEnd(eData.animObj, eData.nowAnimName, eData.preAnimName, eData.preWrapMode);
        }
        /// <summary>
        /// Handles the AnimationStart events the play methods raise the same way, calling the
        /// AnimationStart hook.
        /// </summary>
        private void OnAnimationStart(object value, object param)
        {
            AniEventData eData = value as AniEventData;
            AnimationStart(eData.animObj, eData.preAnimName, eData.nowAnimName);
        }

        /// <summary>
        /// m_AnimObject is set here and cleared in Removed; Update and the play methods use it
        /// directly, so they are only valid in between.
        /// </summary>
        public override void Added()
        {
            base.Added();
            m_AnimObject = owner as AnimationObject;
            m_AnimObject.evtCtrl.On(AnimationEvent.MainBodyAttached, OnMainBodyAttached);
            m_AnimObject.evtCtrl.On(AnimationEvent.AnimationStart, OnAnimationStart);
            m_AnimObject.evtCtrl.On(AnimationEvent.AnimationEnd, OnAnimationEnd);
        }

        public override void Update()
        {
            // No end detection runs until the owner has both a main body and an Animation.
            if(m_AnimObject.mainBody !=null && m_AnimObject.GetAnimation()!=null)
            {
                if (m_CurAnimState != null)
                {
                    // The end event fires once when the current state becomes disabled, and again
                    // only after it has played once more.
                    if (m_CurAnimState.enabled)
                    {
                        m_bEndRaised = false;
                    }
                    else if (!m_bEndRaised)
                    {
                        m_bEndRaised = true;
                        // Reports the previous state's wrap mode, or Default when there was none.
                        // For example, after switching from a Loop idle to a clip that later
                        // disables, the event carries Loop.
                        WrapMode preWrapMode = WrapMode.Default;
                        AnimationState preStatus = m_PreAnimState;
                        if(preStatus!=null)
                        {
                            preWrapMode = preStatus.wrapMode;
                        }
                        // The arguments are passed as previous name, then current name.
                        m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationEnd, GBEventData.G(m_AnimObject, preAnimName, animName, preWrapMode));
                    }
                }
            }
            
        }

        /// <summary>
        /// Unsubscribes the three handlers, drops the pending request and the clip bookkeeping, and
        /// clears the scheduled replay before letting go of the owner. m_bIsPlayback, m_speed and
        /// m_AniSpeed are kept.
        /// </summary>
        public override void Removed()
        {
            m_AnimObject.evtCtrl.Off(AnimationEvent.MainBodyAttached, OnMainBodyAttached);
            m_AnimObject.evtCtrl.Off(AnimationEvent.AnimationStart, OnAnimationStart);
            m_AnimObject.evtCtrl.Off(AnimationEvent.AnimationEnd, OnAnimationEnd);

            m_TryAnimName = string.Empty;
            m_PreAnimName = string.Empty;
            m_AnimName = string.Empty;
            m_fTryFadeTime = 0f;
            m_TryWrapMode = WrapMode.Default;
            m_TryClearPreAnim = false;
            m_CurAnimState = null;
            m_PreAnimState = null;
            m_bLockAnimation = false;
            m_bEndRaised = false;
            m_curQueuedAnimationState = null;
            GI.timerMgr.ClearUpdateTimer(RePlayAnimation);
            m_AnimObject = null;
            base.Removed();
        }
        
        /// <summary>
        /// Setting it changes only the bookkeeping and plays nothing.
        /// AnimationObject.PauseAnimation blanks it so the next play of the same clip takes the
        /// full switch path instead of the same-clip branch.
        /// </summary>
        public string animName
        {
            get { return m_AnimName; }
            set { m_AnimName = value; }
        }

        /// <summary>
        /// Changed only by the switch paths of the two play methods; same-clip plays leave it as it
        /// is.
        /// </summary>
        public string preAnimName
        {
            get { return m_PreAnimName; }
        }

        public bool lockAnimation
        {
            get { return m_bLockAnimation; }
            set { m_bLockAnimation = value; }
        }

        public AnimationState CurQueuedAnimationState
        {
            get { return m_curQueuedAnimationState; }
            set { m_curQueuedAnimationState = value; }
        }

        /// <summary>
        /// Goes through the owner, which calls back into PlayAnimation here with WrapMode.Loop, so
        /// overrides on either class take part.
        /// </summary>
        public virtual void PlayLoopAnimation(string sName, float fFadeTime, bool ClearPreAnim = false)
        {
            m_AnimObject.PlayLoopAnimation(sName, fFadeTime, ClearPreAnim);
        }
        
        public virtual  void PlayAnimation(string sName, float fFadeTime, WrapMode wrapMode = WrapMode.Default, bool ClearPreAnim = false, float speed = 1.0f )
        {
            // An empty name or a lock returns silently, and the request is not stored for replay.
            if(string.IsNullOrEmpty(sName))
            {
                return;
            }
            if (m_bLockAnimation) 
            {
                return;
            }
            // A forward play ends any reverse play, for the replay after attach as well.
            m_bIsPlayback = false;
            
            // Without an Animation the request is stored for RePlayerAnimation and nothing else
            // changes; the speed argument lands in m_speed.
            if (m_AnimObject.GetAnimation() == null)
            {
                m_TryAnimName = sName;
                m_fTryFadeTime = fFadeTime;
                m_TryWrapMode = wrapMode;
                m_TryClearPreAnim = ClearPreAnim;
                m_speed = speed;
                return;
            }

            // A clip the Animation doesn't know raises AnimationNameNotExist and leaves all state
            // untouched.
            if(m_AnimObject.GetAnimation()[sName]==null)
            {
                m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationNameNotExist, GBEventData.G(m_AnimObject, sName));
                return;
            }

            // Same clip already current (m_CurAnimState converts to false when null): the clip is
            // restarted in place and preAnimName is not changed.
            if (m_AnimName == sName && m_CurAnimState )
            {
                if (ClearPreAnim)
                {
                    m_PreAnimState = m_CurAnimState;
                    m_CurAnimState = m_AnimObject.GetAnimation()[sName];
                    m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationStart, GBEventData.G(m_AnimObject, sName, sName, m_AnimObject.GetAnimation()[sName].wrapMode));
                    m_curQueuedAnimationState = m_AnimObject.GetAnimation().CrossFadeQueued(sName, fFadeTime, QueueMode.PlayNow); //这个命令就是读条用的。
                    m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationChange, GBEventData.G(m_AnimObject, sName, sName, wrapMode, ClearPreAnim, fFadeTime, QueueMode.PlayNow));
                    if (wrapMode != WrapMode.Default)
                    {
                        m_CurAnimState.wrapMode = wrapMode;
                    }
                }
                else // Replay
                {
                    // Restarts without a fade, applying wrapMode and speed to the existing state.
                    m_CurAnimState.wrapMode = wrapMode;
                    m_CurAnimState.speed = speed;
                    m_AnimObject.GetAnimation().Play(sName);
                }

                return;
            }

            // Switch path: the old name and state move to the previous slots before the new state
            // is taken, and AnimationStart fires before the fade begins. Example: with idle
            // current, PlayAnimation("run", 0.2f) leaves preAnimName as idle, cross-fades to run
            // over 0.2 seconds and sets animName to run.
            m_PreAnimName = m_AnimName;
            m_PreAnimState = m_CurAnimState;
            m_CurAnimState = m_AnimObject.GetAnimation()[sName];
            m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationStart, GBEventData.G(m_AnimObject, m_AnimName, sName, m_AnimObject.GetAnimation()[sName].wrapMode));

            if (ClearPreAnim)
            {
                // ClearPreAnim queues the clip with PlayNow and keeps the returned state;
                // otherwise CrossFade fades the other clips out.
                m_curQueuedAnimationState = m_AnimObject.GetAnimation().CrossFadeQueued(sName, fFadeTime, QueueMode.PlayNow);
            }
            else
            {
                m_AnimObject.GetAnimation().CrossFade(sName, fFadeTime);
            }
            // Default keeps the wrap mode the clip already has.
            if (wrapMode != WrapMode.Default)
            {
                m_CurAnimState.wrapMode = wrapMode;
            }

            // This per-call speed holds until the next SetPlayAnimationSpeed, which overwrites
            // every state's speed.
            m_CurAnimState.speed = speed;
            // animName is updated before AnimationChange so listeners see the new clip; the event
            // reports PlayNow with ClearPreAnim and CompleteOthers without it.
            m_AnimName = sName;
            m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationChange, GBEventData.G(m_AnimObject, preAnimName, m_AnimName, wrapMode, ClearPreAnim, fFadeTime, ClearPreAnim ? QueueMode.PlayNow : QueueMode.CompleteOthers));
        }

        public void PlayBackAnimation(string sName, float fFadeTime, WrapMode wrapMode = WrapMode.Default, bool ClearPreAnim = false,float speed = 1.0f)
        {
            if (string.IsNullOrEmpty(sName))
            {
                return;
            }
            if (m_bLockAnimation)
            {
                return;
            }
            // firstPlayBack is read before the flag is set, so it is true when the previous
            // request was a forward play or there was none. A deferred reverse request sets the
            // flag too, so the replay after attach comes back to this method.
            bool firstPlayBack = !m_bIsPlayback;
            m_bIsPlayback = true;

            if (m_AnimObject.GetAnimation() == null)
            {
                m_TryAnimName = sName;
                m_fTryFadeTime = fFadeTime;
                m_TryWrapMode = wrapMode;
                m_TryClearPreAnim = ClearPreAnim;
                m_speed = speed;
                return;
            }
            
            if (m_AnimObject.GetAnimation()[sName] == null)
            {
                m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationNameNotExist, GBEventData.G(m_AnimObject, sName));
                return;
            }

            // Returns 0 when the clip has no AnimationClip; it serves as the start time for
            // reverse plays.
            float length = m_AnimObject.GetClipLength(sName);
            // Reverse speed is the negated global factor m_AniSpeed.
            m_AnimObject.GetAnimation()[sName].speed = m_AniSpeed * -1.0f;

            // Same clip while already reversing: without ClearPreAnim nothing beyond the speed
            // change above happens; with it the clip restarts from its end.
            if( (m_AnimName == sName) && !firstPlayBack)
            {
                //同一个动画并且已经旋转进行到一半的情况下，倒播的时候从后面的位置倒播回来
                if (ClearPreAnim)
                {
                    m_PreAnimState = m_CurAnimState;
                    m_CurAnimState = m_AnimObject.GetAnimation()[sName];
                    m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationStart, GBEventData.G(m_AnimObject, sName, sName, m_AnimObject.GetAnimation()[sName].wrapMode));

                    m_AnimObject.GetAnimation()[sName].time = length;
                    m_AnimObject.GetAnimation().CrossFade(sName, fFadeTime);
                    m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationChange, GBEventData.G(m_AnimObject, sName, sName, wrapMode, ClearPreAnim, fFadeTime, QueueMode.PlayNow));

                    if (wrapMode != WrapMode.Default)
                    {
                        m_CurAnimState.wrapMode = wrapMode;
                    }
                }
                return;
            }

            // Switch path, in the same order as in PlayAnimation.
            m_PreAnimName  = m_AnimName;

            m_PreAnimState = m_CurAnimState;
            m_CurAnimState = m_AnimObject.GetAnimation()[sName];
            m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationStart, GBEventData.G(m_AnimObject, m_AnimName, sName, m_AnimObject.GetAnimation()[sName].wrapMode));

            if (m_AnimObject.GetAnimation().GetClip(sName) != null)
            {
                // A state at time 0 is moved to the clip end so there is something to play
                // backward; any other time is kept, so a forward clip stopped partway reverses
                // from there. Example: a 2-second clip played forward to 1.2, then reversed for
                // the first time, runs from 1.2 back to 0.
                if (m_AnimObject.GetAnimation()[sName].time == 0)
                {
                    m_AnimObject.GetAnimation()[sName].time = length;
                }
                m_AnimObject.GetAnimation().CrossFade(sName, fFadeTime);
                if (wrapMode != WrapMode.Default)
                {
                    m_CurAnimState.wrapMode = wrapMode;
                }
            }

            m_AnimName = sName;
            m_AnimObject.evtCtrl.Event(AnimationEvent.AnimationChange, GBEventData.G(m_AnimObject, m_PreAnimName, m_AnimName, wrapMode, false, fFadeTime, QueueMode.CompleteOthers));
        }

        /// <summary>
        /// Public entry to the pending request: it does nothing when none is stored and leaves the
        /// request stored afterwards.
        /// </summary>
        public void RePlayerAnimation()
        {
            if (string.IsNullOrEmpty(m_TryAnimName))
            {
                return;
            }

            // m_bIsPlayback tells which of the two kinds of play was asked for last.
            if (m_bIsPlayback)
            {
                PlayBackAnimation(m_TryAnimName, m_fTryFadeTime, m_TryWrapMode, m_TryClearPreAnim, m_speed);
            }
            else
            {
                PlayAnimation(m_TryAnimName, m_fTryFadeTime, m_TryWrapMode, m_TryClearPreAnim, m_speed);
            }
        }

        /// <summary>
        /// Signed effective speed: with m_AniSpeed at 1.5 it returns -1.5 while reversing and 1.5
        /// otherwise.
        /// </summary>
        public virtual float GetPlayAnimationSpeed()
        {
            return m_AniSpeed * ((m_bIsPlayback) ? - 1.0f : 1.0f);
        }
        
        public virtual void SetPlayAnimationSpeed(float fSpeedFactor)
        {
            if (fSpeedFactor < 0)
                return;

            // The factor is stored before the owner and Animation checks, so
            // ReSetPlayAnimationSpeed can apply it once an Animation exists.
            m_AniSpeed = fSpeedFactor;
            if (m_AnimObject == null)
                return;

            Animation anim = m_AnimObject.GetAnimation();
            if (anim == null)
                return;

            // The factor is applied to every clip state, which overwrites the per-clip speeds set
            // by PlayAnimation; a clip playing in reverse keeps its direction.
            foreach (AnimationState animState in anim)
            {
                // Example: a factor of 0.5 turns speeds 1 and -2 into 0.5 and -0.5. Zero counts as
                // forward, so a factor of 0 sets every state to 0, and a later factor then makes
                // all of them positive.
                animState.speed = animState.speed < 0 ? -m_AniSpeed : m_AniSpeed;
            }
        }

        /// <summary>
        /// Reapplies the stored factor, as RePlayAnimation does after a deferred play.
        /// </summary>
        public virtual void ReSetPlayAnimationSpeed()
        {
            SetPlayAnimationSpeed(m_AniSpeed);
        }
    }
}
