// Stand-in for the Unity engine (navigation): written from src/'s calls. The navmesh is a settable triangle list; agents walk straight.
namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public struct NavMeshTriangulation
    {
        public Vector3[] vertices;
        public int[] indices;
        public int[] areas;
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // Distance within which a path start counts as on the mesh.
        private const float OnMeshDistance = 2f;

        // The navmesh all queries answer from; tests may replace it. Default: a flat 200 x 200 square at y = 0.
        public static NavMeshTriangulation triangulation = DefaultSquare();

        public static NavMeshTriangulation DefaultSquare(float half = 100f)
        {
            return new NavMeshTriangulation
            {
                vertices = new[] { new Vector3(-half, 0f, -half), new Vector3(half, 0f, -half), new Vector3(half, 0f, half), new Vector3(-half, 0f, half) },
                indices = new[] { 0, 2, 1, 0, 3, 2 },
                areas = new[] { 0, 0 },
            };
        }

        public static NavMeshTriangulation CalculateTriangulation() => triangulation;

        // The nearest point of the mesh within maxDistance.
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // areaMask is never read, so every triangle counts, whereas Unity samples only the
            // areas in the mask.
            hit = default;
            Vector3[] v = triangulation.vertices;
            int[] idx = triangulation.indices;
            if (v == null || idx == null)
            {
                return false;
            }
            float best = float.PositiveInfinity;
            for (int i = 0; i + 2 < idx.Length; i += 3)
            {
                Vector3 p = ClosestOnTriangle(sourcePosition, v[idx[i]], v[idx[i + 1]], v[idx[i + 2]]);
                float d = Vector3.Distance(p, sourcePosition);
                if (d <= maxDistance && d < best)
                {
                    best = d;
                    hit = new NavMeshHit { position = p };
                }
            }
            return best < float.PositiveInfinity;
        }

        // A straight path: the start must lie on the mesh; an end off the mesh gives a partial path to its nearest mesh point.
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            // The path is one straight segment whatever lies between the two points, whereas Unity
            // routes it along the mesh. areaMask is ignored here as well.
            path.corners = new Vector3[0];
            if (!SamplePosition(sourcePosition, out NavMeshHit from, OnMeshDistance, areaMask)
                || !SamplePosition(targetPosition, out NavMeshHit to, float.PositiveInfinity, areaMask))
            {
                return false;
            }
            path.corners = new[] { from.position, to.position };
            return true;
        }

        private static Vector3 ClosestOnTriangle(Vector3 p, Vector3 a, Vector3 b, Vector3 c)
        {
            Vector3 ab = b - a, ac = c - a, ap = p - a;
            float d1 = Vector3.Dot(ab, ap), d2 = Vector3.Dot(ac, ap);
            if (d1 <= 0f && d2 <= 0f)
            {
                return a;
            }
            Vector3 bp = p - b;
            float d3 = Vector3.Dot(ab, bp), d4 = Vector3.Dot(ac, bp);
            if (d3 >= 0f && d4 <= d3)
            {
                return b;
            }
            float vc = d1 * d4 - d3 * d2;
            if (vc <= 0f && d1 >= 0f && d3 <= 0f)
            {
                return a + ab * (d1 / (d1 - d3));
            }
            Vector3 cp = p - c;
            float d5 = Vector3.Dot(ab, cp), d6 = Vector3.Dot(ac, cp);
            if (d6 >= 0f && d5 <= d6)
            {
                return c;
            }
            float vb = d5 * d2 - d1 * d6;
            if (vb <= 0f && d2 >= 0f && d6 <= 0f)
            {
                return a + ac * (d2 / (d2 - d6));
            }
            float va = d3 * d6 - d5 * d4;
            if (va <= 0f && d4 - d3 >= 0f && d5 - d6 >= 0f)
            {
                return b + (c - b) * ((d4 - d3) / ((d4 - d3) + (d5 - d6)));
            }
            float denom = 1f / (va + vb + vc);
            return a + ab * (vb * denom) + ac * (vc * denom);
        }
    }

    public class NavMeshAgent : Behaviour
    {
        private Vector3 m_destination;
        private bool m_hasPath;

        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int avoidancePriority { get; set; } = 50;
        public bool isStopped { get; set; }
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        /// <summary>
        /// Always false, because SetDestination sets the path at once, whereas Unity may compute it
        /// over later frames.
        /// </summary>
        public bool pathPending => false;
        public NavMeshPath path { get; } = new NavMeshPath();

        public float remainingDistance => m_hasPath ? Vector3.Distance(transform.position, m_destination) : 0f;

        // The target is moved onto the nearest point of the mesh; the path is the straight line to it.
        public bool SetDestination(Vector3 target)
        {
            if (!NavMesh.SamplePosition(target, out NavMeshHit hit, float.PositiveInfinity, NavMesh.AllAreas))
            {
                return false;
            }
            m_destination = hit.position;
            m_hasPath = true;
            SetCorners();
            return true;
        }

        private void SetCorners()
        {
            path.corners = new[] { transform.position, m_destination };
        }

        // Walks straight toward the destination at speed, turning to face the way it goes; it stops on the destination.
        internal override void EngineTick(float dt)
        {
            if (!enabled || !m_hasPath || isStopped)
            {
                return;
            }
            Vector3 pos = transform.position;
            Vector3 to = m_destination - pos;
            float dist = to.magnitude;
            if (dist <= 0f)
            {
                return;
            }
            // The agent moves at full speed from the first frame right onto the destination.
            // acceleration, stoppingDistance, radius and avoidance are never used here, while
            // Unity speeds up, slows down and halts within stoppingDistance.
            float step = speed * dt;
            Vector3 dir = to * (1f / dist);
            transform.position = step >= dist ? m_destination : pos + dir * step;
            var flat = new Vector3(dir.x, 0f, dir.z);
            if (flat.sqrMagnitude > 1e-8f)
            {
                // The agent faces the new heading at once, where Unity turns it gradually at its
                // angular speed.
                transform.forward = flat;
            }
            SetCorners();
        }
    }
}
