// Stand-in for the Unity engine: the few vector/rotation helpers the transform needs, kept private to the core.
using System;

namespace UnityEngine
{
    internal static class CoreMath
    {
        public static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(D(a.x, b.x), D(a.y, b.y), D(a.z, b.z)); }
        static float D(float a, float b) { return b == 0f ? 0f : a / b; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

        public static Vector3 Norm(Vector3 v)
        {
            float m = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            return m < 1e-5f ? new Vector3(0, 0, 0) : new Vector3(v.x / m, v.y / m, v.z / m);
        }

        public static Quaternion Identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Mul(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Quaternion Inv(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Vector3 Rot(Quaternion q, Vector3 v)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2, xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
                (xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
                (xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
        }

        public static Quaternion AngleAxis(float deg, Vector3 axis)
        {
            axis = Norm(axis);
            double h = deg * Math.PI / 360.0;
            float s = (float)Math.Sin(h);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }

        public static Quaternion Euler(Vector3 e)
        {
            Quaternion qx = AngleAxis(e.x, new Vector3(1, 0, 0));
            Quaternion qy = AngleAxis(e.y, new Vector3(0, 1, 0));
            Quaternion qz = AngleAxis(e.z, new Vector3(0, 0, 1));
            return Mul(qy, Mul(qx, qz));
        }

        public static Vector3 ToEuler(Quaternion q)
        {
            float r02 = 2f * (q.x * q.z + q.y * q.w), r22 = 1f - 2f * (q.x * q.x + q.y * q.y);
            float r10 = 2f * (q.x * q.y + q.z * q.w), r11 = 1f - 2f * (q.x * q.x + q.z * q.z);
            float r12 = 2f * (q.y * q.z - q.x * q.w);
            double x = Math.Asin(Math.Clamp(-r12, -1f, 1f)), y, z;
            if (Math.Abs(r12) < 0.99999f)
            {
                y = Math.Atan2(r02, r22);
                z = Math.Atan2(r10, r11);
            }
            else
            {
                float r00 = 1f - 2f * (q.y * q.y + q.z * q.z), r20 = 2f * (q.x * q.z - q.y * q.w);
                y = Math.Atan2(-r20, r00);
                z = 0;
            }
            return new Vector3(Deg(x), Deg(y), Deg(z));
        }

        static float Deg(double r)
        {
            float d = (float)(r * 180.0 / Math.PI) % 360f;
            return d < 0f ? d + 360f : d + 0f;
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = Norm(forward);
            if (f.x == 0f && f.y == 0f && f.z == 0f)
            {
                return Identity;
            }
            Vector3 r = Norm(Cross(up, f));
            if (r.x == 0f && r.y == 0f && r.z == 0f)
            {
                r = Norm(Cross(new Vector3(0, 0, f.y > 0 ? -1 : 1), f));
            }
            Vector3 u = Cross(f, r);
            float m00 = r.x, m11 = u.y, m22 = f.z, tr = m00 + m11 + m22;
            Quaternion q;
            if (tr > 0f)
            {
                float s = (float)Math.Sqrt(tr + 1f) * 2f;
                q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
            }
            else if (m00 > m11 && m00 > m22)
            {
                float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
                q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            else if (m11 > m22)
            {
                float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
                q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
                q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
            }
            return q;
        }
    }
}
