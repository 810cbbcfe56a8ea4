// What AnimationObject drives on a GPU vertex-animated body: clip list, current clip, wrap mode, pause.
using System.Collections.Generic;
using UnityEngine;

namespace Game.Scene.VertexAni
{
    public class GPUAnimationCustomPlayer : MonoBehaviour
    {
        /// <summary>
        /// Order matters: GetClipIndex returns a position in this list, or -1 for a missing name.
        /// </summary>
        public List<string> clipNames = new List<string>();

        public AnimationObject animObject { get; set; }
        public string animName { get; private set; } = string.Empty;
        public WrapMode wrapMode { get; private set; }
        public bool isPaused { get; private set; }

        public int GetClipIndex(string name)
        {
            return clipNames.IndexOf(name);
        }

        /// <summary>
        /// A name not in clipNames changes nothing, not even the pause state; a known one also
        /// unpauses. Example: with clips [idle, run], "jump" is ignored.
        /// </summary>
        public void PlayAnimation(string name, WrapMode mode)
        {
            if (GetClipIndex(name) < 0)
            {
                return;
            }
            animName = name;
            wrapMode = mode;
            isPaused = false;
        }

        /// <summary>
        /// Only pauses; animName and wrapMode stay, so Continue resumes the same clip.
        /// </summary>
        public void Stop()
        {
            isPaused = true;
        }

        public void Continue()
        {
            isPaused = false;
        }
    }
}
