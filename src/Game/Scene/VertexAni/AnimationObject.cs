/*
 * Model object for vertex-animated models. On attach it finds a GPUAnimationCustomPlayer under the
 * main body and links it back to itself, and its play, pause, continue and clip-check methods
 * forward to that player. Without a player each of these calls does nothing, animName is empty and
 * ExsitAnimation returns false.
 */
using DG.Tweening;
using SceneBase.SceneObjects;
using UnityBase;
using UnityBase.Log;
using UnityEngine;

namespace Game.Scene.VertexAni
{
    public class AnimationObject : ModelObject
    {
        public AnimationObject()
            : base()
        {
            ClassType = "VertexAniObj";
        }
        public GPUAnimationCustomPlayer animComp
        {
            get; private set;
        }

        public string animName
        {
            get
            {
                if (animComp != null)
                {
                    return animComp.animName;
                }
                return string.Empty;
            }
        }

        protected override void SetAttachGameObject(GameObject go)
        {
            base.SetAttachGameObject(go);
            // Refreshed on every attach, and null when the main body has no player.
            animComp = m_MainBody != null ? m_MainBody.GetComponentInChildren<GPUAnimationCustomPlayer>() : null;
            if (animComp != null)
            {
                animComp.animObject = this;
            }
        }

        public void PlayOnceAnimation(string name)
        {
            PlayAnimation(name, WrapMode.Once);
        }

        public void PlayLoopAnimation(string name)
        {
            PlayAnimation(name, WrapMode.Loop);
        }

        public void PlayAnimation(string sName,WrapMode wrapMode= WrapMode.Default)
        {
            if(animComp!=null)
            {
                animComp.PlayAnimation(sName, wrapMode);
            }
        }
  
        public void PauseAnimation()
        {
            if (animComp != null)
            {
                animComp.Stop();
            }
        }
    
        public void ContinueAnimation()
        {
            if (animComp != null)
            {
                animComp.Continue();
            }
        }
      
        public bool ExsitAnimation(string name)
        {
            if (animComp == null || string.IsNullOrEmpty(name))
            {
                return false;
            }
            // A non-negative clip index from the player means the clip exists.
            return animComp.GetClipIndex(name) >=0;
        }
    }
}
