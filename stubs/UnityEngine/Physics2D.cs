// Stand-in for the Unity engine: 2D bodies, colliders and the contact step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        public Vector2 position
        {
            get { return transform.position; }
        }

        public float rotation
        {
            get { return transform.rotation.ZAngle; }
            set { transform.rotation = Quaternion.Euler(new Vector3(0, 0, value)); }
        }

        public void MovePosition(Vector2 target)
        {
            // The body moves at once in this stub, unlike Unity, which moves a kinematic body
            // there during the next physics step.
            transform.position = new Vector3(target.x, target.y, transform.position.z);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Mass is ignored, unlike Unity, which divides the force by the body's mass in both
            // modes.
            velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody2D>(); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public static class Physics2D
    {
        private static readonly HashSet<(int, int)> _ignored = new HashSet<(int, int)>();
        private static Dictionary<(int, int), (Collider2D, Collider2D)> _contacts = new Dictionary<(int, int), (Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
            _ignored.Add(Key(a, b));
        }

        private static (int, int) Key(Collider2D a, Collider2D b)
        {
            return a._instanceId < b._instanceId ? (a._instanceId, b._instanceId) : (b._instanceId, a._instanceId);
        }

        internal static void Clear()
        {
            _ignored.Clear();
            _contacts.Clear();
        }

        internal static void Step()
        {
            // Bodies only drift by their velocities here, with no gravity, drag or collision
            // response, unlike Unity, which applies all of these in its physics step.
            foreach (Rigidbody2D body in Host.Live<Rigidbody2D>())
            {
                Vector3 p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.fixedDeltaTime, p.y + body.velocity.y * Time.fixedDeltaTime, p.z);
                if (body.angularVelocity != 0)
                {
                    body.rotation += body.angularVelocity * Time.fixedDeltaTime;
                }
            }

            Collider2D[] colliders = Host.Live<Collider2D>().ToArray();
            Rigidbody2D[] bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
            Dictionary<(int, int), (Collider2D, Collider2D)> touching = new Dictionary<(int, int), (Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    Rigidbody2D bodyA = bodies[i];
                    Rigidbody2D bodyB = bodies[j];
                    if ((bodyA == null && bodyB == null) || bodyA == bodyB || _ignored.Contains(Key(a, b)) || !Overlap(a, b))
                    {
                        continue;
                    }
                    touching[Key(a, b)] = (a, b);
                }
            }

            Dictionary<(int, int), (Collider2D, Collider2D)> before = _contacts;
            _contacts = touching;
            foreach (KeyValuePair<(int, int), (Collider2D, Collider2D)> pair in touching.Where(p => !before.ContainsKey(p.Key)))
            {
                (Collider2D a, Collider2D b) = pair.Value;
                bool trigger = a.isTrigger || b.isTrigger;
                Send(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                Send(b, a, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
            }
            foreach (KeyValuePair<(int, int), (Collider2D, Collider2D)> pair in before.Where(p => !touching.ContainsKey(p.Key)))
            {
                (Collider2D a, Collider2D b) = pair.Value;
                // Only trigger contacts report leaving, unlike Unity, which also sends
                // OnCollisionExit2D, plus the Stay messages while contact lasts.
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, b, "OnTriggerExit2D");
                    Send(b, a, "OnTriggerExit2D");
                }
            }
        }

        // The message goes to the collider's object and to its rigidbody's object when that is another.
        private static void Send(Collider2D self, Collider2D other, string message)
        {
            if (!self.IsAlive)
            {
                return;
            }
            object argument = message == "OnCollisionEnter2D" ? new Collision2D(other) : (object)other;
            Host.SendMessage(self.gameObject, message, argument);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject)
            {
                Host.SendMessage(body.gameObject, message, argument);
            }
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is BoxCollider2D && b is CircleCollider2D)
            {
                return Overlap(b, a);
            }
            Vector2 pa = a.transform.position;
            Vector2 pb = b.transform.position;
            if (a is CircleCollider2D circle)
            {
                float radius = Radius(circle);
                if (b is CircleCollider2D otherCircle)
                {
                    return Vector2.Distance(pa, pb) < radius + Radius(otherCircle);
                }
                Vector2 half = HalfSize((BoxCollider2D)b);
                Vector2 closest = new Vector2(Math.Clamp(pa.x, pb.x - half.x, pb.x + half.x), Math.Clamp(pa.y, pb.y - half.y, pb.y + half.y));
                return Vector2.Distance(pa, closest) < radius;
            }
            Vector2 halfA = HalfSize((BoxCollider2D)a);
            Vector2 halfB = HalfSize((BoxCollider2D)b);
            return Math.Abs(pa.x - pb.x) < halfA.x + halfB.x && Math.Abs(pa.y - pb.y) < halfA.y + halfB.y;
        }

        private static float Radius(CircleCollider2D circle)
        {
            Vector3 scale = circle.transform.lossyScale;
            return circle.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
        }

        private static Vector2 HalfSize(BoxCollider2D box)
        {
            Vector3 scale = box.transform.lossyScale;
            return new Vector2(box.size.x * Math.Abs(scale.x) / 2, box.size.y * Math.Abs(scale.y) / 2);
        }
    }
}
