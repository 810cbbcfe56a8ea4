/*
 * Plays a creature's stand, run, attack and death clips, passing 0.3 as the second argument each
 * time. Stand and run loop; attack and death clamp and hold their last frame.
 */
using UnityEngine;

namespace Game.Scene.Ani
{
	public class CreatureAniComp : AnimationComp
	{
		public CreatureAniComp() {
			compName = "CreatureAniComp";
		}

		public virtual void PlayStandAnimation()
		{
			m_AnimObject.PlayAnimation("stand1", 0.3f, WrapMode.Loop);
		}

		public virtual void PlayMoveAnimation()
		{
			m_AnimObject.PlayAnimation("run", 0.3f, WrapMode.Loop);
		}

		public virtual void PlayAttackAnimation()
		{
			m_AnimObject.PlayAnimation("attack", 0.3f, WrapMode.ClampForever);
		}

		public virtual void PlayDeathAnimation()
		{
			m_AnimObject.PlayAnimation("death", 0.3f, WrapMode.ClampForever);
		}
	}
}
