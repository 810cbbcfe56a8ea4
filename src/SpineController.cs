/*
 * Plays animations and reads their lengths on the SkeletonGraphic of the same object, whose
 * AnimationState is cached once in Awake.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class SpineController : MonoBehaviour
{
    SkeletonGraphic skeletonGraphic;
    Spine.AnimationState animationState;

    void Awake()
    {
        skeletonGraphic = GetComponent<SkeletonGraphic>();
        animationState = skeletonGraphic.AnimationState;
    }

    public void Play(string name, bool isLoop)
    {
        // Uses track 0 and replaces whatever is running there.
        animationState.SetAnimation(0, name, isLoop);
    }

    public float GetClipTime(string name)
    {
        return animationState.Data.SkeletonData.FindAnimation(name).Duration;
    }
}
