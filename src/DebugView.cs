/*
 * Builds a red, 20-point GUIStyle with no background in Start, keeps the last frame rate passed to
 * OnFPSChanged, and drops the style reference in OnDestroy.
 */
using UnityEngine;

public class DebugView : MonoBehaviour {

    GUIStyle m_FontStyle;
    int m_Fps;

    float m_LastUpdateMonory;
    int m_luaMemorySize;
    int m_monoMemorySize;
    int m_totalMemorySize;

    float m_UpdateMonoryInterval = 1;
 
    Rect m_Rect = new Rect(0, 0, 1000, 200);

    // Use this for initialization
    void Start()
    {
        m_FontStyle = new GUIStyle();

        // With a null background the text is drawn with no box behind it.
        m_FontStyle.normal.background = null;


        m_FontStyle.normal.textColor = new Color(1.0f, 0.0f, 0.0f);

        m_FontStyle.fontSize = 20;

    }

    void OnGUI()
    {
    }

    void OnDestroy()
    {
        m_FontStyle = null;
    }

    void OnFPSChanged(int fps)
    {
        m_Fps = fps;
    }
}
