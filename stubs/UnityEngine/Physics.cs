// Stand-in for the Unity engine, not Unity: plain 2D physics. Bodies fall and move, are stopped
// by colliders that have no body, and box contacts are reported by OnCollisionEnter2D/Exit2D.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Bodies have no mass or drag and are pushed out only by colliders without a body; contacts
    /// between two bodies are reported but never push, unlike Unity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>
        /// Shapes other than boxes get a zero-size box at the transform's position, where Unity
        /// gives their real extent.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        /// <summary>The axis-aligned box around the transformed corners.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue);
                for (int i = 0; i < 4; i++)
                {
                    Vector3 p = transform.TransformPoint(offset + new Vector2((i % 2 - 0.5f) * size.x, (i / 2 - 0.5f) * size.y));
                    min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                    max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
                }
                return new Bounds { min = min, max = max };
            }
        }
    }

    /// <summary>
    /// Only the other collider is carried; Unity's Collision2D also gives contact points and
    /// relative velocity.
    /// </summary>
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics2D
    {
        const float touch = 0.01f;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            gravity = new Vector2(0, -9.81f);
            ignored.Clear();
            contacts.Clear();
        }

        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
        {
            if (ignore)
            {
                ignored.Add((a, b));
                ignored.Add((b, a));
            }
            else
            {
                ignored.Remove((a, b));
                ignored.Remove((b, a));
            }
        }

        static bool Overlap(Bounds a, Bounds b, float margin)
        {
            return a.min.x <= b.max.x + margin && b.min.x <= a.max.x + margin && a.min.y <= b.max.y + margin && b.min.y <= a.max.y + margin;
        }

        internal static void Step(float dt)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            foreach (GameObject go in World.all)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                    if (c.enabled) colliders.Add(c);
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null) bodies.Add(body);
            }
            List<Collider2D> statics = colliders.FindAll(c => c.attachedRigidbody == null);
            foreach (Rigidbody2D body in bodies)
            {
                if (!body.isKinematic) body.velocity += gravity * body.gravityScale * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
                body.transform.rotation = Quaternion.Euler(0, 0, body.transform.eulerAngles.z + body.angularVelocity * dt);
                if (body.isKinematic) continue;
                foreach (Collider2D own in colliders)
                {
                    if (own.attachedRigidbody != body) continue;
                    foreach (Collider2D wall in statics)
                    {
                        if (ignored.Contains((own, wall))) continue;
                        // Rotated boxes are tested by their axis-aligned bounds, so they collide
                        // as larger boxes than in Unity.
                        Bounds a = own.bounds, b = wall.bounds;
                        if (!Overlap(a, b, 0)) continue;
                        float dx = a.center.x < b.center.x ? b.min.x - a.max.x : b.max.x - a.min.x;
                        float dy = a.center.y < b.center.y ? b.min.y - a.max.y : b.max.y - a.min.y;
                        Vector2 v = body.velocity;
                        if (Mathf.Abs(dx) < Mathf.Abs(dy))
                        {
                            body.transform.position += new Vector3(dx, 0);
                            if (v.x * dx < 0) v.x = 0;
                        }
                        else
                        {
                            body.transform.position += new Vector3(0, dy);
                            if (v.y * dy < 0) v.y = 0;
                        }
                        body.velocity = v;
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // Kinematic bodies report contacts with static colliders and with each other,
                    // which Unity's default settings don't; boxes within 0.01 units count as
                    // touching.
                    if ((ra == null && rb == null) || ra == rb || ignored.Contains((a, b)) || !Overlap(a.bounds, b.bounds, touch)) continue;
                    now.Add((a, b));
                    if (!contacts.Contains((a, b))) Tell(a, b, "OnCollisionEnter2D");
                }
            }
            foreach ((Collider2D a, Collider2D b) pair in contacts)
                if (!now.Contains(pair) && pair.a && pair.b) Tell(pair.a, pair.b, "OnCollisionExit2D");
            contacts = now;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            Send(a, new Collision2D { collider = b }, message);
            Send(b, new Collision2D { collider = a }, message);
        }

        /// <summary>Physics messages reach disabled scripts too, as in Unity.</summary>
        static void Send(Collider2D to, Collision2D collision, string message)
        {
            foreach (MonoBehaviour m in to.gameObject.GetComponents<MonoBehaviour>())
                if (m && m.awoken) World.Send(m, message, collision);
        }
    }
}
