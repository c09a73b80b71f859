// Stand-in for the Unity engine's 2D physics (UnityEngine): Rigidbody2D integrates its velocity
// under gravity x gravityScale; colliders (box, circle, capsule, polygon as its bounds) are tested
// for overlap each fixed step, solid ones push a moving body out (two moving bodies only sideways),
// and OnTriggerEnter2D/Stay2D/Exit2D and OnCollisionEnter2D/Exit2D are raised on both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        Vector2 currentVelocity;

        public Vector2 velocity
        {
            get { return currentVelocity; }
            set { currentVelocity = value; sleeping = false; }
        }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public bool simulated { get; set; } = true;
        public RigidbodyType2D bodyType { get; set; }
        /// <summary>
        /// Bodies never turn in this stub, so freezeRotation changes nothing; Unity integrates
        /// angular velocity and this flag stops it.
        /// </summary>
        public bool freezeRotation { get; set; }

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        internal bool sleeping;

        public void Sleep() { sleeping = true; }

        public void WakeUp() { sleeping = false; }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float m = mass > 0f ? mass : 1f;
            velocity += mode == ForceMode2D.Impulse ? force / m : force / m * Time.fixedDeltaTime;
            sleeping = false;
        }
    }

    /// <summary>
    /// This stub has no friction or bounciness, and the simulation never reads sharedMaterial;
    /// Unity's PhysicsMaterial2D carries both, and contacts use them.
    /// </summary>
    public class PhysicsMaterial2D : Object { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }

        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        internal virtual Vector2 LocalSize { get { return Vector2.one; } }

        /// <summary>
        /// These bounds ignore the transform's rotation and only scale the local size; Unity's
        /// bounds enclose the rotated shape.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = LocalSize;
                Vector3 center = transform.TransformPoint(new Vector3(offset.x, offset.y, 0f));
                return new Bounds(center, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Vector2 LocalSize { get { return size; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        /// <summary>
        /// A circle is tested here as the square around it, so corners overlap that Unity's true
        /// circle test would miss.
        /// </summary>
        internal override Vector2 LocalSize { get { return new Vector2(radius * 2f, radius * 2f); } }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(0.5f, 1f);

        internal override Vector2 LocalSize { get { return size; } }
    }

    /// <summary>Tested as its bounding box, which the host sets through size.</summary>
    public class PolygonCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Vector2 LocalSize { get { return size; } }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other, Collider2D own)
        {
            collider = other;
            otherCollider = own;
            relativeVelocity = (other.attachedRigidbody ? other.attachedRigidbody.velocity : Vector2.zero)
                - (own.attachedRigidbody ? own.attachedRigidbody.velocity : Vector2.zero);
        }

        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        public Vector2 relativeVelocity { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        public static void IgnoreCollision(Collider2D a, Collider2D b) { IgnoreCollision(a, b, true); }

        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
            else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = default(RaycastHit2D);
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Colliders())
            {
                // This stub always skips triggers, while Unity's default query settings let a ray
                // hit them.
                if (c.isTrigger) continue;
                Bounds b = c.bounds;
                float t = RayBox(origin, dir, b);
                if (t >= 0f && t <= distance && t < bestT)
                {
                    bestT = t;
                    best = new RaycastHit2D { collider = c, point = origin + dir * t, distance = t };
                }
            }
            return best;
        }

        static float RayBox(Vector2 o, Vector2 d, Bounds b)
        {
            float tmin = 0f, tmax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oo = axis == 0 ? o.x : o.y, dd = axis == 0 ? d.x : d.y;
                float lo = axis == 0 ? b.min.x : b.min.y, hi = axis == 0 ? b.max.x : b.max.y;
                if (Math.Abs(dd) < 1e-8f) { if (oo < lo || oo > hi) return -1f; continue; }
                float t1 = (lo - oo) / dd, t2 = (hi - oo) / dd;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmin <= tmax ? tmin : -1f;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius)
        {
            return OverlapCircleAll(point, radius).FirstOrDefault();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Colliders().Where(c =>
            {
                Bounds b = c.bounds;
                float dx = Math.Max(b.min.x - point.x, Math.Max(0f, point.x - b.max.x));
                float dy = Math.Max(b.min.y - point.y, Math.Max(0f, point.y - b.max.y));
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();
        }

        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in EngineHost.LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled) list.Add(col);
            return list;
        }

        internal static void Forget(Component c)
        {
            if (!(c is Collider2D col)) return;
            ignored.RemoveWhere(p => p.Item1 == (object)col || p.Item2 == (object)col);
        }

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
            gravity = new Vector2(0f, -9.81f);
        }

        internal static void Simulate(float dt)
        {
            foreach (GameObject go in EngineHost.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
                if (rb == null || !rb.simulated || rb.bodyType == RigidbodyType2D.Static || rb.sleeping) continue;
                if (rb.bodyType == RigidbodyType2D.Dynamic) rb.velocity += gravity * rb.gravityScale * dt;
                rb.position += rb.velocity * dt;
            }

            List<Collider2D> all = Colliders();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
                    // A kinematic body touching a collider without a body still gets
                    // OnCollisionEnter2D and OnCollisionExit2D here; by default Unity reports no
                    // collisions between kinematic and static bodies.
                    if (ra == null && rbb == null || ra != null && ra == rbb) continue;
                    if (ra != null && !ra.simulated || rbb != null && !rbb.simulated) continue;
                    if (ignored.Contains((a, b))) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    now[(a, b)] = trigger;
                    if (!trigger) Separate(a, ra, b, rbb);
                }

            foreach (var pair in now)
            {
                bool had = contacts.ContainsKey(pair.Key);
                Raise(pair.Key.Item1, pair.Key.Item2, pair.Value, had ? "Stay" : "Enter");
            }
            foreach (var pair in contacts)
            {
                if (now.ContainsKey(pair.Key)) continue;
                Raise(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit");
            }
            contacts = now;
        }

        static void Separate(Collider2D a, Rigidbody2D ra, Collider2D b, Rigidbody2D rb)
        {
            bool moveA = ra != null && ra.bodyType == RigidbodyType2D.Dynamic;
            bool moveB = rb != null && rb.bodyType == RigidbodyType2D.Dynamic;
            if (!moveA && !moveB) return;
            Bounds ba = a.bounds, bb = b.bounds;
            float overlapX = Math.Min(ba.max.x, bb.max.x) - Math.Max(ba.min.x, bb.min.x);
            float overlapY = Math.Min(ba.max.y, bb.max.y) - Math.Max(ba.min.y, bb.min.y);
            // Two moving bodies (the characters) push each other aside: none stands on another.
            Vector2 push = overlapX < overlapY || moveA && moveB
                ? new Vector2(ba.center.x < bb.center.x ? -overlapX : overlapX, 0f)
                : new Vector2(0f, ba.center.y < bb.center.y ? -overlapY : overlapY);
            float share = moveA && moveB ? 0.5f : 1f;
            if (moveA) Push(ra, push * share);
            if (moveB) Push(rb, -push * share);
        }

        static void Push(Rigidbody2D body, Vector2 push)
        {
            body.position += push;
            Vector2 v = body.velocity;
            if (push.x != 0f && Math.Sign(v.x) == -Math.Sign(push.x)) v.x = 0f;
            if (push.y != 0f && Math.Sign(v.y) == -Math.Sign(push.y)) v.y = 0f;
            body.velocity = v;
        }

        static void Raise(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            // Collisions raise only Enter and Exit in this stub; OnCollisionStay2D, which Unity
            // sends each step while two bodies touch, never fires.
            if (trigger)
            {
                Deliver(a, "OnTrigger" + phase + "2D", b);
                Deliver(b, "OnTrigger" + phase + "2D", a);
            }
            else if (phase != "Stay")
            {
                Deliver(a, "OnCollision" + phase + "2D", new Collision2D(b, a));
                Deliver(b, "OnCollision" + phase + "2D", new Collision2D(a, b));
            }
        }

        static void Deliver(Collider2D target, string message, object arg)
        {
            if (!target || !target.gameObject) return;
            var receivers = new List<GameObject> { target.gameObject };
            Rigidbody2D rb = target.attachedRigidbody;
            if (rb && rb.gameObject != target.gameObject) receivers.Add(rb.gameObject);
            foreach (GameObject go in receivers)
                foreach (Component c in go.components.ToList())
                    if (c is MonoBehaviour mb && mb)
                    {
                        if (EngineHost.FindMethod(mb.GetType(), message, 1) != null) EngineHost.Send(mb, message, arg);
                        else if (EngineHost.FindMethod(mb.GetType(), message, 0) != null) EngineHost.Send(mb, message);
                    }
        }
    }
}
