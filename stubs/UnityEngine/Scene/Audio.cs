// Stand-in for the Unity engine (audio): written from src/'s calls. The play position advances in EngineTick.
namespace UnityEngine
{
    public partial class AudioClip
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        // Settable here so tests and placeholders can give a clip its length in seconds.
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        private float m_time;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public float time
        {
            get { return m_time; }
            set { m_time = clip != null ? System.MathF.Min(System.MathF.Max(value, 0f), clip.length) : 0f; }
        }

        // Starts from the current position (0 after Stop or the end of the clip; kept after Pause).
        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
            m_time = 0f;
        }

        internal override void EngineTick(float dt)
        {
            if (!isPlaying || !enabled)
            {
                return;
            }
            m_time += dt;
            if (clip == null || m_time >= clip.length)
            {
                Stop();
            }
        }
    }
}
