// Stand-in for the Unity engine: plain physics. Rigidbodies move by their velocity each frame;
// colliders are boxes from their transforms; overlaps start and end contacts (trigger or
// collision messages), and rays are cast against the same boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) { var rb = t.GetComponent<Rigidbody>(); if (rb != null) return rb; } return null; }
        }
        internal virtual Vector3 LocalSize => Vector3.one;
        internal virtual Vector3 LocalCenter => Vector3.zero;
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var size = Vector3.Scale(LocalSize, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
                return new Bounds(transform.TransformPoint(LocalCenter), size);
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one, center;
        internal override Vector3 LocalSize => size;
        internal override Vector3 LocalCenter => center;
    }


    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true, isKinematic, freezeRotation;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { ignored.Clear(); touching.Clear(); }

        public static void IgnoreCollision(Collider a, Collider b)
        {
            if (a == null || b == null) return;
            ignored.Add((a, b)); ignored.Add((b, a));
        }

        static IEnumerable<Collider> Live() =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);

        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (var rb in Engine.SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic).ToList())
            {
                if (rb.useGravity) rb.velocity += gravity * dt;
                // Bodies only integrate velocity and gravity, and overlapping colliders are never
                // pushed apart, whereas Unity resolves the contacts.
                rb.transform.position += rb.velocity * dt;
            }

            var cols = Live().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    var ra = a.attachedRigidbody; var rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb || ignored.Contains((a, b))) continue;
                    // Overlap is tested on world-aligned bounds, so a rotated box counts as its
                    // enclosing box, unlike Unity's exact shapes.
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }

            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Contact(pair.Item1, pair.Item2, true);
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Contact(pair.Item1, pair.Item2, false);
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Contact(Collider a, Collider b, bool enter)
        {
            if (a.destroyed || b.destroyed) return;
            bool trigger = a.isTrigger || b.isTrigger;
            // Collisions send only enter messages and triggers only enter and exit; Unity also
            // sends OnCollisionExit and the Stay messages.
            if (trigger)
            {
                Send(a, enter ? "OnTriggerEnter" : "OnTriggerExit", b);
                Send(b, enter ? "OnTriggerEnter" : "OnTriggerExit", a);
            }
            else if (enter)
            {
                Send(a, "OnCollisionEnter", new Collision { collider = b });
                Send(b, "OnCollisionEnter", new Collision { collider = a });
            }
        }

        static void Send(Collider to, string message, object arg)
        {
            if (to.destroyed || !to.gameObject.activeInHierarchy) return;
            // Disabled behaviours are skipped here, whereas Unity sends trigger and collision
            // messages to disabled scripts too.
            foreach (var mb in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (mb.awake && mb.enabled && !mb.destroyed) Engine.Call(mb, message, arg);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (var c in Live())
            {
                var b = c.bounds;
                // tmin starts at 0, so a ray whose origin lies inside a box hits that box, whereas
                // Unity ignores colliders that contain the origin.
                float tmin = 0, tmax = best;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
                    float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
                    float lo = k == 0 ? b.min.x : k == 1 ? b.min.y : b.min.z, hi = k == 0 ? b.max.x : k == 1 ? b.max.y : b.max.z;
                    if (Mathf.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
                    miss = tmin > tmax;
                }
                if (!miss && tmin <= best) { best = tmin; hit = new RaycastHit { collider = c }; }
            }
            return hit.collider != null;
        }
    }
}
