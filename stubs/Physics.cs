// Stand-in for Unity's 2D physics, kept plain: Rigidbody2D integrates velocity and gravity each fixed
// step and a dynamic solid box stops on solid static boxes; overlapping boxes where one is a trigger send
// OnTriggerEnter2D / Stay2D / Exit2D to the scripts of both objects, Exit2D at once when one is switched
// off; Linecast against a layer mask.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public float mass = 1;
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        internal virtual Vector2 Size { get { return Vector2.zero; } }

        /// <summary>
        /// Bounds ignore the transform's rotation in this stub, so every box stays axis-aligned,
        /// unlike Unity, where a BoxCollider2D turns with its object.
        /// </summary>
        internal void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale;
            Vector2 center = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            Vector2 half = new Vector2(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y)) / 2;
            min = center - half; max = center + half;
        }
        internal bool Overlaps(Collider2D other)
        {
            Bounds(out var a0, out var a1);
            other.Bounds(out var b0, out var b1);
            return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y;
        }
        internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size { get { return size; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };
        public static int NameToLayer(string layerName)
        {
            // An unknown name gets a new layer number here, while Unity's NameToLayer gives −1 for
            // a layer that is not defined.
            if (!layers.TryGetValue(layerName, out int n)) layers[layerName] = n = layers.Count + 7;
            return n;
        }
    }

    public static class Physics2D
    {
        public static float gravity = -9.81f;
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders()
        {
            return Engine.behaviours.OfType<Collider2D>().Where(c => c.Live).ToList();
        }

        internal static void Simulate(float dt)
        {
            var colliders = Colliders();
            // Only colliders without a Rigidbody2D block movement, so two bodies pass through each
            // other in this stub, while Unity resolves collisions between them.
            var solids = colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (var body in Engine.objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && b.gameObject.activeInHierarchy).ToList())
            {
                if (body.isKinematic) { body.transform.position += (Vector3)(body.velocity * dt); continue; }
                body.velocity += new Vector2(0, gravity * body.gravityScale * dt);
                var box = body.GetComponents<Collider2D>().FirstOrDefault(c => c.Live && !c.isTrigger);
                Move(body, box, solids, new Vector3(body.velocity.x * dt, 0, 0), true);
                Move(body, box, solids, new Vector3(0, body.velocity.y * dt, 0), false);
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Trigger pairs are formed here with no Rigidbody2D on either object, while
                    // Unity sends trigger messages only when at least one of the two has one.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
                }
            Ends(p => !now.Contains(p));
            // A pair whose object a message of this step switched off has ended already.
            foreach (var pair in now.Where(p => p.Item1.Live && p.Item2.Live))
                Notify(pair, contacts.Add(pair) ? "OnTriggerEnter2D" : "OnTriggerStay2D");
        }

        /// <summary>Switching an object off ends its contacts at once, with their exit messages.</summary>
        internal static void EndContacts(GameObject go)
        {
            Ends(p => p.Item1.gameObject == go || p.Item2.gameObject == go);
        }

        /// <summary>Ends the contacts that match, each with its exit message.</summary>
        static void Ends(Func<(Collider2D, Collider2D), bool> ended)
        {
            foreach (var pair in contacts.Where(ended).ToList())
            {
                contacts.Remove(pair);
                Notify(pair, "OnTriggerExit2D");
            }
        }

        static void Move(Rigidbody2D body, Collider2D box, List<Collider2D> solids, Vector3 step, bool horizontal)
        {
            if (step == Vector3.zero) return;
            body.transform.position += step;
            if (box != null && solids.Any(s => s.gameObject != body.gameObject && s.Live && box.Overlaps(s)))
            {
                body.transform.position -= step;
                body.velocity = horizontal ? new Vector2(0, body.velocity.y) : new Vector2(body.velocity.x, 0);
            }
        }

        static void Notify((Collider2D, Collider2D) pair, string message)
        {
            var (a, b) = pair;
            if (!a.destroyed) foreach (var s in a.GetComponents<MonoBehaviour>()) if (s.isActiveAndEnabled || message == "OnTriggerExit2D") Engine.Send(s, message, b);
            if (!b.destroyed) foreach (var s in b.GetComponents<MonoBehaviour>()) if (s.isActiveAndEnabled || message == "OnTriggerExit2D") Engine.Send(s, message, a);
        }

        /// <summary>The first collider on the given layers that the segment crosses.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var best = new RaycastHit2D();
            float bestT = float.MaxValue;
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                c.Bounds(out var min, out var max);
                float t0 = 0, t1 = 1;
                if (Clip(start.x, end.x - start.x, min.x, max.x, ref t0, ref t1) && Clip(start.y, end.y - start.y, min.y, max.y, ref t0, ref t1) && t0 < bestT)
                {
                    bestT = t0;
                    best = new RaycastHit2D { collider = c, point = start + (end - start) * t0 };
                }
            }
            return best;
        }

        static bool Clip(float p, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-7f) return p >= min && p <= max;
            float a = (min - p) / d, b = (max - p) / d;
            if (a > b) { var t = a; a = b; b = t; }
            t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
            return t0 <= t1;
        }
    }
}
