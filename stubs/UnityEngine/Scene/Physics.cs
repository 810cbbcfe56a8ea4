// Stand-in for the Unity engine (physics): written from src/'s calls. Ray tests against box, sphere and capsule colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    // The live instances of a component type: each registers from its constructor and, as a copy may be made
    // without one, again each frame (EngineTick). Destroyed ones drop out.
    internal sealed class Registry<T> where T : Component
    {
        private readonly List<T> m_all = new List<T>();
        private readonly HashSet<T> m_known = new HashSet<T>(ReferenceEqualityComparer.Instance);

        internal void Add(T c)
        {
            if (m_known.Add(c))
            {
                m_all.Add(c);
            }
        }

        internal List<T> All()
        {
            m_all.RemoveAll(c => c == null && m_known.Remove(c));
            return m_all;
        }
    }

    public class Collider : Component
    {
        private static readonly Registry<Collider> s_all = new Registry<Collider>();

        public Collider()
        {
            s_all.Add(this);
        }

        internal override void EngineTick(float dt) => s_all.Add(this);

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // Enabled colliders on active objects.
        internal static List<Collider> Live()
        {
            return s_all.All().FindAll(c => c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy);
        }

        // Distance along a unit ray to the surface, or -1 for a miss (a ray starting inside misses).
        internal virtual float RayDistance(Vector3 origin, Vector3 dir) => -1f;

        // A local point and a local direction taken to world space through the transform.
        internal Vector3 WorldPoint(Vector3 local) => transform.localToWorldMatrix.MultiplyPoint(local);
        internal Vector3 WorldAxis(Vector3 localCenter, Vector3 localDir) => WorldPoint(localCenter + localDir) - WorldPoint(localCenter);

        internal static float RaySphere(Vector3 o, Vector3 d, Vector3 c, float r)
        {
            Vector3 oc = o - c;
            float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
            float h = b * b - cc;
            if (cc <= 0f || h < 0f)
            {
                return -1f;
            }
            float t = -b - System.MathF.Sqrt(h);
            return t >= 0f ? t : -1f;
        }

        internal static float RayCapsule(Vector3 o, Vector3 d, Vector3 pa, Vector3 pb, float r)
        {
            float best = Nearest(RaySphere(o, d, pa, r), RaySphere(o, d, pb, r));
            Vector3 ba = pb - pa, oa = o - pa;
            float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, d), baoa = Vector3.Dot(ba, oa);
            float a = baba - bard * bard;
            if (a > 1e-8f)
            {
                float b = baba * Vector3.Dot(d, oa) - baoa * bard;
                float c = baba * Vector3.Dot(oa, oa) - baoa * baoa - r * r * baba;
                float h = b * b - a * c;
                if (h >= 0f && c > 0f)
                {
                    float t = (-b - System.MathF.Sqrt(h)) / a;
                    float y = baoa + t * bard;
                    if (t >= 0f && y > 0f && y < baba)
                    {
                        best = Nearest(best, t);
                    }
                }
            }
            return best;
        }

        internal static float Nearest(float a, float b) => a < 0f ? b : (b < 0f ? a : System.MathF.Min(a, b));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        internal override float RayDistance(Vector3 o, Vector3 d)
        {
            Vector3 c = WorldPoint(center);
            Vector3 p = o - c;
            Vector3[] axes =
            {
                WorldAxis(center, new Vector3(size.x * 0.5f, 0f, 0f)),
                WorldAxis(center, new Vector3(0f, size.y * 0.5f, 0f)),
                WorldAxis(center, new Vector3(0f, 0f, size.z * 0.5f)),
            };
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            bool inside = true;
            foreach (Vector3 ax in axes)
            {
                float half = ax.magnitude;
                if (half <= 0f)
                {
                    return -1f;
                }
                Vector3 u = ax * (1f / half);
                float e = Vector3.Dot(u, p), f = Vector3.Dot(u, d);
                inside &= System.MathF.Abs(e) < half;
                if (System.MathF.Abs(f) < 1e-8f)
                {
                    if (System.MathF.Abs(e) > half)
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (-half - e) / f, t2 = (half - e) / f;
                tMin = System.MathF.Max(tMin, System.MathF.Min(t1, t2));
                tMax = System.MathF.Min(tMax, System.MathF.Max(t1, t2));
                if (tMin > tMax)
                {
                    return -1f;
                }
            }
            return inside || tMin < 0f ? -1f : tMin;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override float RayDistance(Vector3 o, Vector3 d)
        {
            float s = System.MathF.Max(WorldAxis(center, new Vector3(1f, 0f, 0f)).magnitude,
                System.MathF.Max(WorldAxis(center, new Vector3(0f, 1f, 0f)).magnitude, WorldAxis(center, new Vector3(0f, 0f, 1f)).magnitude));
            return RaySphere(o, d, WorldPoint(center), radius * s);
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        internal override float RayDistance(Vector3 o, Vector3 d)
        {
            // The capsule always runs along local y. Unity's CapsuleCollider also has a direction
            // setting that can pick x or z, which this stub lacks.
            return CapsuleRay(this, o, d, center, radius, height);
        }

        // A capsule along the local y axis.
        internal static float CapsuleRay(Collider col, Vector3 o, Vector3 d, Vector3 center, float radius, float height)
        {
            float r = radius * System.MathF.Max(col.WorldAxis(center, new Vector3(1f, 0f, 0f)).magnitude, col.WorldAxis(center, new Vector3(0f, 0f, 1f)).magnitude);
            Vector3 axis = col.WorldAxis(center, new Vector3(0f, 1f, 0f));
            float axisScale = axis.magnitude;
            float half = System.MathF.Max(0f, height * 0.5f * axisScale - r);
            Vector3 c = col.WorldPoint(center);
            Vector3 u = axisScale > 0f ? axis * (1f / axisScale) : new Vector3(0f, 1f, 0f);
            return RayCapsule(o, d, c - u * half, c + u * half, r);
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float stepOffset { get; set; } = 0.3f;
        public float slopeLimit { get; set; } = 45f;

        internal override float RayDistance(Vector3 o, Vector3 d)
        {
            return CapsuleCollider.CapsuleRay(this, o, d, center, radius, height);
        }

        // Moves the transform by motion; a downward move stops on the first solid collider below
        // (triggers and this object's own colliders are ignored). No sideways collision.
        public void Move(Vector3 motion)
        {
            Vector3 pos = transform.position;
            Vector3 next = pos + motion;
            // Only a move that does not rise checks for ground, so rising moves pass through
            // anything above. slopeLimit is never read, and Move returns no CollisionFlags, unlike
            // Unity.
            if (motion.y <= 0f)
            {
                float bottom = pos.y + center.y - height * 0.5f;
                float lift = stepOffset + 0.01f;
                var origin = new Vector3(next.x + center.x, bottom + lift, next.z + center.z);
                if (Physics.RaycastSolid(origin, new Vector3(0f, -1f, 0f), lift - motion.y, gameObject, out RaycastHit hit))
                {
                    next.y = hit.point.y - (center.y - height * 0.5f);
                }
            }
            transform.position = next;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only useGravity is kept and nothing is simulated, so gravity and forces never move the
        /// object, unlike a Unity Rigidbody.
        /// </summary>
        public bool useGravity { get; set; } = true;
    }

    public class Collision
    {
        /// <summary>
        /// Only the collider is carried, while Unity's Collision also has contacts and
        /// relativeVelocity.
        /// </summary>
        public Collider collider { get; set; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
    }

    public struct RaycastHit
    {
        /// <summary>
        /// Only collider and point are filled, while Unity's hit also gives distance, normal and
        /// more.
        /// </summary>
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        // Nearest hit among enabled colliders of active objects whose layer is in layerMask; triggers count, as in Unity's default.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(origin, direction, maxDistance, c => (layerMask & (1 << c.gameObject.layer)) != 0, out hitInfo);
        }

        internal static bool RaycastSolid(Vector3 origin, Vector3 direction, float maxDistance, GameObject ignore, out RaycastHit hitInfo)
        {
            return Cast(origin, direction, maxDistance, c => !c.isTrigger && c.gameObject != ignore, out hitInfo);
        }

        private static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, System.Predicate<Collider> filter, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float len = direction.magnitude;
            if (len <= 0f)
            {
                return false;
            }
            Vector3 d = direction * (1f / len);
            float best = -1f;
            foreach (var c in Collider.Live())
            {
                if (!filter(c))
                {
                    continue;
                }
                float t = c.RayDistance(origin, d);
                if (t >= 0f && t <= maxDistance && (best < 0f || t < best))
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, point = origin + d * t };
                }
            }
            return best >= 0f;
        }
    }
}
