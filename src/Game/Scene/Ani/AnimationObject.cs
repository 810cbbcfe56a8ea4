/*
 * Model object that finds a legacy Animation under its main body whenever a game object is
 * attached and gives it the stored culling type. In Init it adds an AnimationComp; the play, lock
 * and name members forward to that component, while clip management, pause, continue and length
 * queries go straight to the Animation. Becoming visible again restarts the current clip directly
 * on the Animation.
 */
using DG.Tweening;
using SceneBase.SceneObjects;
using UnityBase;
using UnityBase.Log;
using UnityEngine;

namespace Game.Scene.Ani
{
    public class AnimationObject : ModelObject
    {
        protected Animation m_Animation;
        private AnimationComp m_animComp;
        protected AnimationCullingType m_cullType;
 
        public AnimationObject()
            : base()
        {
            ClassType = "AnimationObject";
        }

        /// <summary>
        /// Reads the component directly, so it needs Init to have run; animName and preAnimName
        /// instead fall back to empty when there is no component.
        /// </summary>
        public bool lockAnimation
        {
            get { return m_animComp.lockAnimation; }
            set { m_animComp.lockAnimation = value; }
        }

        public AnimationState CurQueuedAnimationState
        {
            get { return m_animComp.CurQueuedAnimationState; }
        }

        public AnimationComp animComp
        {
            get { return m_animComp; }
            set { m_animComp = value; }
        }
        /// <summary>
        /// Setting it also applies the value to the current Animation; SetAttachGameObject applies
        /// it to any Animation found later.
        /// </summary>
        public AnimationCullingType animCullType
        {
            get { return m_cullType; }
            set
            {
                m_cullType = value;
                if (m_Animation != null)
                {
                    m_Animation.cullingType = m_cullType;
                }
            }
        }

        public string animName
        {
            get
            {
                if (m_animComp != null)
                {
                    return m_animComp.animName;
                }
                return string.Empty;
            }
            set
            {
                if (m_animComp != null)
                {
                    m_animComp.animName = value;
                }
            }
        }

        public string preAnimName
        {
            get
            {
                if (m_animComp != null)
                {
                    return m_animComp.preAnimName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates the AnimationComp after the base init; subclasses can override InitAniComp.
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitAniComp();
        }
     
        public virtual void InitAniComp()
        {
            m_animComp = AddComponent<AnimationComp>("AnimationComp");
        }
 
        public override bool visible
        {
            get { return base.visible; }
            set
            {
                // The old flag is read before the base setter changes it, so the restart below
                // runs only on a hidden-to-visible change.
                bool old = m_bVisible;
                base.visible = value;
                if (value && old != value)
                {
                    if (animName != "" && m_animComp!=null && m_Animation != null)
                    {
                        // Restarts the current clip at once with no fade and stores the queued
                        // state. This bypasses AnimationComp.PlayAnimation, so no events fire and
                        // the lock is ignored.
                        m_animComp.CurQueuedAnimationState = m_Animation.CrossFadeQueued(animName, 0f, QueueMode.PlayNow);
                    }
                }
            }
        }

        public bool IsAnimationPlay()
        {
            return m_Animation != null && m_Animation.isPlaying;
        }

        /// <summary>
        /// Without an Animation the clip is not kept, so clips must be added after attach.
        /// </summary>
        public void AddAniClip(AnimationClip ac, string clipName)
        {
            if (m_Animation != null)
            {
                m_Animation.AddClip(ac, clipName);
            }
        }

        public void RemoveAniClip(AnimationClip ac)
        {
            if (m_Animation != null)
            {
                m_Animation.RemoveClip(ac);
            }
        }

        public Animation GetAnimation()
        {
            return m_Animation;
        }


        protected override void SetAttachGameObject(GameObject go)
        {
            base.SetAttachGameObject(go);
            // Takes the first Animation in the main body or its children, or none when there is no
            // main body.
            m_Animation = m_MainBody != null ? m_MainBody.GetComponentInChildren<Animation>() : null;
            if (m_Animation != null)
            {
                m_Animation.cullingType = m_cullType;
            }
        }

        public virtual void PlayOnceAnimation(string sName, float fFadeTime = 0.1f, bool ClearPreAnim = false, float speed = 1.0f)
        {
            PlayAnimation(sName, fFadeTime, WrapMode.Once, ClearPreAnim, speed);
        }

        /// <summary>
        /// There is no speed parameter, so the component's default of 1 is used.
        /// </summary>
        public virtual void PlayLoopAnimation(string sName, float fFadeTime = 0.1f, bool ClearPreAnim = false)
        {
            PlayAnimation(sName, fFadeTime, WrapMode.Loop, ClearPreAnim);
        }

        public virtual void PlayAnimation(string sName, float fFadeTime, WrapMode wrapMode = WrapMode.Default, bool ClearPreAnim = false, float speed = 1.0f)
        {
            if (animComp != null)
            {
                animComp.PlayAnimation(sName, fFadeTime, wrapMode, ClearPreAnim, speed);
            }
        }

        public void PlayBackAnimation(string sName, float fFadeTime, WrapMode wrapMode = WrapMode.Default, bool ClearPreAnim = false)
        {
            if (animComp != null)
            {
                animComp.PlayBackAnimation(sName, fFadeTime, wrapMode, ClearPreAnim);
            }
        }



        /// <summary>
        /// clearName blanks animName, so visible won't restart the clip and the next play of that
        /// clip takes the full switch path. Stop halts every clip.
        /// </summary>
        public void PauseAnimation( bool clearName = false)
        {
            if (clearName)
            {
                animName = "";
            }
            if (m_Animation != null )
            {
                m_Animation.Stop();
            }
        }


        public void ContinueAnimation()
        {
            if (m_Animation != null )
            {
                // Play with no name starts the Animation's default clip, which need not be the one
                // that was stopped.
                m_Animation.Play();
            }
        }

        /// <summary>
        /// Returns 0 when there is no Animation or no such clip; PlayBackAnimation uses the value
        /// as the reverse start time.
        /// </summary>
        public float GetClipLength(string clipName)
        {
            if (m_Animation == null)
            {
                return 0.0f;
            }
            AnimationClip ret = m_Animation.GetClip(clipName);
            if (ret == null)
            {
                return 0.0f;
            }
            return ret.length;
        }

        public bool ExsitAnimation(string anim)
        {
            if (m_Animation == null || string.IsNullOrEmpty(anim))
            {
                return false;
            }
            if (m_Animation.GetClip(anim) == null)
            {
                return false;
            }
            return true;
        }
    }
}
