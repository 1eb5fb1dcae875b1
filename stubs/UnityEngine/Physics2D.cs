// Stand-in for the engine's 2D physics (version-4 era): bodies move by velocity, gravity and forces,
// colliders are boxes by their bounds, raycasts and overlaps hit those bounds by layer, and each fixed
// step sends trigger and collision messages and stops a moving body against a solid collider along
// the smaller overlap. No rotation physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CollisionDetectionMode2D { None, Continuous, Discrete = 0 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public bool isKinematic;
        public bool fixedAngle;
        public float drag;
        public float angularVelocity;
        public CollisionDetectionMode2D collisionDetectionMode;
        internal Vector2 force;

        public void AddForce(Vector2 f) { force = force + f; }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        // The body this collider moves with: on its own object or the nearest parent.
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal abstract Vector2 LocalSize { get; }
        internal virtual Vector2 LocalCenter { get { return Vector2.zero; } }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = LocalSize, c = LocalCenter;
                Vector3 center = transform.TransformPoint(new Vector3(c.x, c.y, 0f));
                return new Bounds(new Vector3(center.x, center.y, transform.position.z), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 center;
        internal override Vector2 LocalSize { get { return size; } }
        internal override Vector2 LocalCenter { get { return center; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public Vector2 center;
        internal override Vector2 LocalSize { get { return new Vector2(radius * 2f, radius * 2f); } }
        internal override Vector2 LocalCenter { get { return center; } }
    }

    // Taken by its bounds: the size and centre of the box around its points.
    public class PolygonCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 center;
        internal override Vector2 LocalSize { get { return size; } }
        internal override Vector2 LocalCenter { get { return center; } }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };
        internal override Vector2 LocalSize { get { return new Vector2(points.Max(p => p.x) - points.Min(p => p.x), points.Max(p => p.y) - points.Min(p => p.y)); } }
        internal override Vector2 LocalCenter { get { return new Vector2((points.Max(p => p.x) + points.Min(p => p.x)) / 2f, (points.Max(p => p.y) + points.Min(p => p.y)) / 2f); } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float fraction;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public Rigidbody2D rigidbody;
        public ContactPoint2D[] contacts;
        // The other body's object, as the engine gives it (the collider's own where it has no body).
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        public const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<Collider2D> Colliders(int layerMask, float minDepth, float maxDepth)
        {
            foreach (var go in Engine.Objects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                float z = go.transform.position.z;
                if (z < minDepth || z > maxDepth) continue;
                foreach (var c in go.components)
                    if (c is Collider2D col && col.enabled && !col.destroyed) yield return col;
            }
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return Raycast(origin, direction, distance, layerMask, Mathf.NegativeInfinity, Mathf.Infinity); }

        // The nearest collider whose bounds the ray meets; a ray that starts inside a collider hits it at 0
        // (fraction 0, also for a ray of length 0).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
        {
            float len = direction.magnitude;
            var best = new RaycastHit2D();
            if (len == 0f) return best;
            Vector2 dir = direction / len;
            float bestT = float.PositiveInfinity;
            foreach (var col in Colliders(layerMask, minDepth, maxDepth))
            {
                float t;
                if (!RayBox(origin, dir, col.bounds, out t) || t > distance || t >= bestT) continue;
                bestT = t;
                best = new RaycastHit2D { collider = col, point = origin + dir * t, fraction = float.IsInfinity(distance) ? t : distance > 0f ? t / distance : 0f };
            }
            return best;
        }

        // Slab test of the ray against the box: t is where it enters (0 when it starts inside).
        static bool RayBox(Vector2 o, Vector2 d, Bounds b, out float t)
        {
            float tMin = 0f, tMax = float.PositiveInfinity;
            float[] os = { o.x, o.y }, ds = { d.x, d.y }, mins = { b.min.x, b.min.y }, maxs = { b.max.x, b.max.y };
            t = 0f;
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax) return false;
            }
            t = tMin;
            return true;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) { return OverlapCircleAll(point, radius, layerMask, Mathf.NegativeInfinity, Mathf.Infinity); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask, float minDepth, float maxDepth)
        {
            return Colliders(layerMask, minDepth, maxDepth).Where(c =>
            {
                Bounds b = c.bounds;
                float dx = Math.Max(b.min.x - point.x, Math.Max(0f, point.x - b.max.x));
                float dy = Math.Max(b.min.y - point.y, Math.Max(0f, point.y - b.max.y));
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();
        }

        // Pairs touching after the last step, in collider order.
        static readonly List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)>();
        const float ContactSlop = 0.005f;

        internal static void Reset() { touching.Clear(); }

        // One fixed step: move the bodies, stop them against solid colliders, then send the messages.
        internal static void Step(float dt)
        {
            var all = Colliders(~0, Mathf.NegativeInfinity, Mathf.Infinity).ToList();
            foreach (var go in Engine.Objects())
            {
                var rb = go.rigidbody2D;
                if (rb == null || !go.activeInHierarchy || rb.isKinematic) continue;
                rb.velocity = rb.velocity + (gravity * rb.gravityScale + rb.force / Math.Max(rb.mass, 0.0001f)) * dt;
                if (rb.drag > 0f) rb.velocity = rb.velocity * (1f / (1f + dt * rb.drag));
                rb.force = Vector2.zero;
                go.transform.position = go.transform.position + (Vector3)(rb.velocity * dt);
                Resolve(rb, all, dt);
            }

            // Pairs in collider order, so that the messages go out in the same order every run.
            var now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
                    if ((ra == null && rbb == null) || ra == rbb) continue;
                    if (Overlap(a.bounds, b.bounds, a.isTrigger || b.isTrigger ? 0f : ContactSlop)) now.Add((a, b));
                }
            var before = new HashSet<(Collider2D, Collider2D)>(touching);
            var after = new HashSet<(Collider2D, Collider2D)>(now);
            foreach (var pair in now)
                Send(pair, before.Contains(pair) ? "Stay" : "Enter");
            // A pair ended by disabling one of its colliders ends without a message, as in this engine era.
            foreach (var pair in touching.ToList())
                if (!after.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed && pair.Item1.enabled && pair.Item2.enabled) Send(pair, "Exit");
            touching.Clear();
            touching.AddRange(now);
        }

        static bool Overlap(Bounds a, Bounds b, float slop)
        {
            return a.min.x < b.max.x + slop && a.max.x > b.min.x - slop && a.min.y < b.max.y + slop && a.max.y > b.min.y - slop;
        }

        // The engine's default friction of two surfaces (0.4 each, combined as their geometric mean).
        const float Friction = 0.4f;

        // Pushes the body out of each solid collider it overlaps, along the smaller overlap; a body
        // resting on one loses speed along it by friction.
        static void Resolve(Rigidbody2D rb, List<Collider2D> all, float dt)
        {
            var own = all.Where(c => !c.isTrigger && c.attachedRigidbody == rb).ToList();
            foreach (var mine in own)
                foreach (var other in all)
                {
                    if (other.isTrigger || other.attachedRigidbody == rb || !other.gameObject.activeInHierarchy) continue;
                    Bounds a = mine.bounds, b = other.bounds;
                    float ox = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
                    float oy = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
                    // An edge is a line: a body across it overlaps it by its depth past the line.
                    if (other is EdgeCollider2D && b.size.y == 0f) oy = Math.Min(a.max.y - b.min.y, b.max.y - a.min.y);
                    if (other is EdgeCollider2D && b.size.x == 0f) ox = Math.Min(a.max.x - b.min.x, b.max.x - a.min.x);
                    if (ox <= 0f || oy <= 0f) continue;
                    Vector3 p = rb.transform.position;
                    if (ox < oy)
                    {
                        float push = a.center.x < b.center.x ? -ox : ox;
                        rb.transform.position = new Vector3(p.x + push, p.y, p.z);
                        if (rb.velocity.x * push < 0f) rb.velocity = new Vector2(0f, rb.velocity.y);
                    }
                    else
                    {
                        float push = a.center.y < b.center.y ? -oy : oy;
                        rb.transform.position = new Vector3(p.x, p.y + push, p.z);
                        if (rb.velocity.y * push < 0f) rb.velocity = new Vector2(rb.velocity.x, 0f);
                        if (push > 0f)
                        {
                            float slow = Friction * Math.Abs(gravity.y * rb.gravityScale) * dt;
                            rb.velocity = new Vector2(Math.Abs(rb.velocity.x) <= slow ? 0f : rb.velocity.x - Math.Sign(rb.velocity.x) * slow, rb.velocity.y);
                        }
                    }
                }
        }

        static void Send((Collider2D, Collider2D) pair, string phase)
        {
            Collider2D a = pair.Item1, b = pair.Item2;
            if (a.isTrigger || b.isTrigger)
            {
                Deliver(a, "OnTrigger" + phase + "2D", b);
                Deliver(b, "OnTrigger" + phase + "2D", a);
                return;
            }
            Deliver(a, "OnCollision" + phase + "2D", Contact(a, b));
            Deliver(b, "OnCollision" + phase + "2D", Contact(b, a));
        }

        static Collision2D Contact(Collider2D self, Collider2D other)
        {
            Bounds a = self.bounds, b = other.bounds;
            var point = new Vector2((Math.Max(a.min.x, b.min.x) + Math.Min(a.max.x, b.max.x)) / 2f, (Math.Max(a.min.y, b.min.y) + Math.Min(a.max.y, b.max.y)) / 2f);
            return new Collision2D
            {
                collider = other,
                rigidbody = other.attachedRigidbody,
                contacts = new[] { new ContactPoint2D { point = point } }
            };
        }

        // The message goes to the collider's object, and to its body's object where that is another.
        static void Deliver(Collider2D self, string message, object arg)
        {
            if (self.destroyed) return;
            Engine.SendMessage(self.gameObject, message, arg, false);
            var rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) Engine.SendMessage(rb.gameObject, message, arg, false);
        }
    }
}
