// Stand-in for the Unity engine's Matrix4x4 (an affine transform kept as its columns): written from src/'s calls.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        Vector3 m_X, m_Y, m_Z, m_T;

        // Columns: where the x, y and z axes go, then the translation.
        internal Matrix4x4(Vector3 x, Vector3 y, Vector3 z, Vector3 t) { m_X = x; m_Y = y; m_Z = z; m_T = t; }

        public Vector3 MultiplyPoint(Vector3 p) { return m_X * p.x + m_Y * p.y + m_Z * p.z + m_T; }
    }
}
