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
        private bool m_paused;
        private float m_time;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public float time
        {
            get { return m_time; }
            set { m_time = clip != null ? System.MathF.Min(System.MathF.Max(value, 0f), clip.length) : 0f; }
        }

        // Starts from the current position (0 after Stop or the end of the clip; kept after Pause).
        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            isPlaying = true;
            m_paused = false;
        }

        public void Pause()
        {
            if (isPlaying)
            {
                isPlaying = false;
                m_paused = true;
            }
        }

        public void UnPause()
        {
            if (m_paused)
            {
                Play();
            }
        }

        public void Stop()
        {
            isPlaying = false;
            m_paused = false;
            m_time = 0f;
        }

        internal override void EngineTick(float dt)
        {
            if (!isPlaying || !enabled)
            {
                return;
            }
            if (clip == null)
            {
                Stop();
                return;
            }
            m_time += dt * pitch;
            float len = clip.length;
            if (m_time >= len)
            {
                if (loop && len > 0f)
                {
                    m_time %= len;
                }
                else
                {
                    Stop();
                }
            }
        }
    }
}
