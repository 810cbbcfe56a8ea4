// Stand-in for the Spine runtime (Spine, Spine.Unity): animation data holders and the delegate types tolua names.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; }
        public float Duration { get; }
    }

    public class SkeletonData
    {
        public readonly List<Animation> animations = new List<Animation>();

        public Animation FindAnimation(string animationName)
        {
            // A null name just finds nothing here, unlike Spine, which throws
            // ArgumentNullException; SetAnimation then throws ArgumentException for it instead.
            return animations.Find(a => a.Name == animationName);
        }
    }

    public class AnimationStateData
    {
        public AnimationStateData(SkeletonData skeletonData)
        {
            SkeletonData = skeletonData;
        }

        public SkeletonData SkeletonData { get; }
    }

    public class Event { }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public AnimationState(AnimationStateData data)
        {
            Data = data;
        }

        public AnimationStateData Data { get; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = Data.SkeletonData.FindAnimation(animationName);
            if (animation == null)
            {
                throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            }
            TrackEntry entry = new TrackEntry { Animation = animation, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            tracks.TryGetValue(trackIndex, out TrackEntry entry);
            return entry;
        }
    }
}

namespace Spine.Unity
{
    public interface ISkeletonAnimation { }
    public class SkeletonRendererInstruction { }
    public struct MeshGeneratorBuffers { }

    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
    public delegate void MeshGeneratorDelegate(MeshGeneratorBuffers buffers);

    public class SkeletonRenderer : MonoBehaviour
    {
        public delegate void InstructionDelegate(SkeletonRendererInstruction instruction);
        public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);
    }

    public class SkeletonGraphic : MaskableGraphic, ISkeletonAnimation
    {
        // Tests add the animations (name, duration) here.
        public readonly SkeletonData skeletonData = new SkeletonData();
        private Spine.AnimationState state;

        public Spine.AnimationState AnimationState
        {
            get { return state ?? (state = new Spine.AnimationState(new AnimationStateData(skeletonData))); }
        }
    }
}
