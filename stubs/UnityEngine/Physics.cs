/*
 * Stand-in for the game engine's 2D physics: gravity and one-step forces on bodies, resting on
 * solid boxes, trigger enter messages to both sides, and circle queries by layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public float mass = 1;
        /// <summary>
        /// Unlike Unity, velocity is not public here, so scripts can change it only through
        /// AddForce.
        /// </summary>
        internal Vector2 velocity;

        /// <summary>The force acts over one physics step of 0.02 s.</summary>
        public void AddForce(Vector2 force)
        {
            velocity.x += force.x / mass * 0.02f;
            velocity.y += force.y / mass * 0.02f;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 Extent => new Vector2(0, 0);

        internal float Left => transform.position.x - Extent.x / 2;
        internal float Right => transform.position.x + Extent.x / 2;
        internal float Bottom => transform.position.y - Extent.y / 2;
        internal float Top => transform.position.y + Extent.y / 2;

        internal bool Overlaps(Collider2D other) => Left < other.Right && other.Left < Right && Bottom < other.Top && other.Bottom < Top;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Extent => size;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() => Host.objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D c in Colliders())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                float dx = point.x - Math.Clamp(point.x, c.Left, c.Right);
                float dy = point.y - Math.Clamp(point.y, c.Bottom, c.Top);
                if (dx * dx + dy * dy < radius * radius) return c;
            }
            return null;
        }

        internal static void Reset() => touching.Clear();

        internal static void Step(float deltaTime)
        {
            List<Collider2D> colliders = Colliders();
            foreach (Rigidbody2D body in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
                Collider2D box = body.GetComponent<Collider2D>();
                float oldBottom = box == null ? 0 : box.Bottom;
                body.transform.position += new Vector3(body.velocity.x * deltaTime, body.velocity.y * deltaTime, 0);
                // Only a body moving down is stopped, and only on a solid box whose top it was at
                // or above before the move. Unity also blocks sideways and upward contacts.
                if (box == null || box.isTrigger || body.velocity.y > 0) continue;
                foreach (Collider2D ground in colliders)
                {
                    if (ground != box && !ground.isTrigger && box.Overlaps(ground) && oldBottom >= ground.Top - 0.01f)
                    {
                        body.transform.position += new Vector3(0, ground.Top - box.Bottom, 0);
                        body.velocity.y = 0;
                    }
                }
            }

            // A trigger pair needs a body on one side; each pair is counted once.
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Collider2D a = colliders[i];
                if (a.GetComponent<Rigidbody2D>() == null) continue;
                for (int j = 0; j < colliders.Count; j++)
                {
                    Collider2D b = colliders[j];
                    if (i == j || (j < i && b.GetComponent<Rigidbody2D>() != null) || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching = now;
            // Only enter messages are sent, to both objects. Unity also sends OnTriggerStay2D and
            // OnTriggerExit2D, which this stub never calls.
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Host.Send(a.gameObject, "OnTriggerEnter2D", b);
                Host.Send(b.gameObject, "OnTriggerEnter2D", a);
            }
        }
    }
}
