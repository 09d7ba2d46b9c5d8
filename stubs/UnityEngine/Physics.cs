// Stands in for Unity's physics: gravity, Rigidbody moved each fixed step, box colliders that send
// trigger and collision messages to both sides, a body pushed out of a solid, and ignored layer pairs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1;
        public bool useGravity = true, isKinematic;
        Vector3 force;

        public void AddForce(Vector3 force) => this.force += force;

        internal bool Dynamic => !isKinematic;

        /// <summary>
        /// angularVelocity is never applied, so a body does not turn here, unlike Unity.
        /// </summary>
        internal void Move(float dt)
        {
            if (useGravity)
            {
                velocity += Physics.gravity * dt;
            }
            velocity += force / mass * dt;
            force = Vector3.zero;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The world box around the collider's eight corners.
        internal (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size / 2, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1));
                Vector3 p = transform.TransformPoint(corner);
                min = new Vector3(System.MathF.Min(min.x, p.x), System.MathF.Min(min.y, p.y), System.MathF.Min(min.z, p.z));
                max = new Vector3(System.MathF.Max(max.x, p.x), System.MathF.Max(max.y, p.y), System.MathF.Max(max.z, p.z));
            }
            return (min, max);
        }
    }

    public class Collision
    {
        public Collider collider;

        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static List<(BoxCollider, BoxCollider)> touching = new List<(BoxCollider, BoxCollider)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore)
            {
                ignored.Add((layer1, layer2));
                ignored.Add((layer2, layer1));
            }
            else
            {
                ignored.Remove((layer1, layer2));
                ignored.Remove((layer2, layer1));
            }
        }

        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0);
            ignored.Clear();
            touching.Clear();
        }

        internal static void Simulate(float dt)
        {
            var colliders = new List<BoxCollider>();
            var bodies = new List<Rigidbody>();
            foreach (GameObject go in GameObject.all)
            {
                if (go.activeInHierarchy)
                {
                    Rigidbody rb = go.GetComponent<Rigidbody>();
                    if (rb != null && rb.Dynamic)
                    {
                        rb.Move(dt);
                    }
                    BoxCollider c = go.GetComponent<BoxCollider>();
                    if (c != null)
                    {
                        colliders.Add(c);
                        bodies.Add(rb);
                    }
                }
            }
            var boxes = new (Vector3 min, Vector3 max)[colliders.Count];
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i] = colliders[i].Bounds();
            }
            var now = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Rigidbody a = bodies[i];
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Rigidbody b = bodies[j];
                    if ((a == null && b == null) || ignored.Contains((colliders[i].gameObject.layer, colliders[j].gameObject.layer)))
                    {
                        continue;
                    }
                    bool trigger = colliders[i].isTrigger || colliders[j].isTrigger;
                    bool dynamicA = a != null && a.Dynamic, dynamicB = b != null && b.Dynamic;
                    if (!trigger && !dynamicA && !dynamicB)
                    {
                        continue;
                    }
                    if (!Overlap(boxes[i], boxes[j], out Vector3 push))
                    {
                        continue;
                    }
                    // Two moving bodies that overlap get collision messages but stay where they
                    // are, unlike Unity, which pushes them apart.
                    now.Add((colliders[i], colliders[j]));
                    // A body is pushed out of a solid, that is, a collider with no moving body of its own.
                    if (!trigger && dynamicA != dynamicB)
                    {
                        int body = dynamicA ? i : j;
                        Vector3 outward = dynamicA ? push : -push;
                        Rigidbody rb = dynamicA ? a : b;
                        rb.transform.position += outward;
                        boxes[body] = colliders[body].Bounds();
                        rb.velocity = new Vector3(outward.x != 0 ? 0 : rb.velocity.x, outward.y != 0 ? 0 : rb.velocity.y, outward.z != 0 ? 0 : rb.velocity.z);
                    }
                }
            }
            var was = new HashSet<(BoxCollider, BoxCollider)>(touching);
            var stays = new HashSet<(BoxCollider, BoxCollider)>(now);
            var before = touching;
            touching = now;
            foreach (var pair in now)
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                // A trigger pair still touching gets no message, unlike Unity, which sends
                // OnTriggerStay each step.
                Notify(pair, trigger ? (was.Contains(pair) ? null : "OnTriggerEnter") : was.Contains(pair) ? "OnCollisionStay" : "OnCollisionEnter");
            }
            foreach (var pair in before)
            {
                if (!stays.Contains(pair) && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy)
                {
                    Notify(pair, pair.Item1.isTrigger || pair.Item2.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
                }
            }
        }

        static void Notify((BoxCollider, BoxCollider) pair, string message)
        {
            if (message == null)
            {
                return;
            }
            bool trigger = message.StartsWith("OnTrigger");
            Engine.SendToObject(pair.Item1.gameObject, message, trigger ? pair.Item2 : new Collision { collider = pair.Item2 });
            Engine.SendToObject(pair.Item2.gameObject, message, trigger ? pair.Item1 : new Collision { collider = pair.Item1 });
        }

        // Whether two boxes overlap, and the shortest move that takes the first out of the second.
        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b, out Vector3 push)
        {
            push = Vector3.zero;
            // Contact is tested on axis-aligned world boxes, so a rotated collider touches things
            // over its whole enclosing box, unlike Unity, which tests the turned box itself.
            float dx = System.MathF.Min(a.max.x - b.min.x, b.max.x - a.min.x);
            float dy = System.MathF.Min(a.max.y - b.min.y, b.max.y - a.min.y);
            float dz = System.MathF.Min(a.max.z - b.min.z, b.max.z - a.min.z);
            if (dx <= 0 || dy <= 0 || dz <= 0)
            {
                return false;
            }
            if (dy <= dx && dy <= dz)
            {
                push.y = a.max.y - b.min.y < b.max.y - a.min.y ? -dy : dy;
            }
            else if (dx <= dz)
            {
                push.x = a.max.x - b.min.x < b.max.x - a.min.x ? -dx : dx;
            }
            else
            {
                push.z = a.max.z - b.min.z < b.max.z - a.min.z ? -dz : dz;
            }
            return true;
        }
    }
}
