// Frame-rate score reported as ON_PERFORMANCE_SCORE.
using UnityBase.Event;
using UnityEngine;

public class Performance : MonoBehaviour
{
    private const int SampleFrames = 30;

    public Mesh mesh;
    public Material mat;

    private int m_Frames = -1;
    private float m_Elapsed;

    // Samples the next SampleFrames frames and raises ON_PERFORMANCE_SCORE with the average fps.
    public void Do()
    {
        m_Frames = 0;
        m_Elapsed = 0f;
    }

    private void Update()
    {
        if (m_Frames < 0)
        {
            return;
        }
        m_Frames++;
        m_Elapsed += Time.unscaledDeltaTime;
        if (m_Frames < SampleFrames)
        {
            return;
        }
        int score = m_Elapsed > 0f ? Mathf.RoundToInt(m_Frames / m_Elapsed) : 0;
        m_Frames = -1;
        GI.evtMgr.Event(EvtEnum.ON_PERFORMANCE_SCORE, score);
    }
}
