// Part of the engine stand-in (UnityEngine): colliders and 2D physics. 3D colliders hold their values; 2D colliders meet
// by the plainest test: each physics step, active 2D colliders (on different objects) whose bounds overlap in x and y get
// OnTriggerEnter2D once when they start to touch, and the Physics2D casts answer from the same bounds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }


    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        // the shape's box (offset and size scaled with the object) around its position
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = Size;
                return new Bounds(transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0f), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 1f));
            }
        }
        internal virtual Vector2 Size { get { return Vector2.one; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 Size { get { return size; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override Vector2 Size { get { return Vector2.one * radius * 2f; } }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public float fraction { get; set; }
        public Collider2D collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        // the nearest collider on the mask's layers that the box (unrotated) meets on its way
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            Vector2 end = origin + direction.normalized * distance;
            RaycastHit2D best = new RaycastHit2D();
            foreach (Collider2D c in Live())
            {
                float f = Cross(origin, end, c.bounds, size * 0.5f);
                if ((layerMask & 1 << c.gameObject.layer) != 0 && f >= 0f && (best.collider == null || f < best.fraction))
                    best = new RaycastHit2D { collider = c, fraction = f, distance = f * distance, point = origin + (end - origin) * f };
            }
            return best;
        }

        // every collider on the mask's layers that the line crosses, nearest first
        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Live())
            {
                float f = Cross(start, end, c.bounds, Vector2.zero);
                if ((layerMask & 1 << c.gameObject.layer) != 0 && f >= 0f)
                    hits.Add(new RaycastHit2D { collider = c, fraction = f, distance = f * Vector2.Distance(start, end), point = start + (end - start) * f });
            }
            hits.Sort((a, b) => a.fraction.CompareTo(b.fraction));
            return hits.ToArray();
        }

        // where (0..1) the segment first enters the bounds grown by grow in x and y, or -1 if it misses them
        static float Cross(Vector2 from, Vector2 to, Bounds b, Vector2 grow)
        {
            float enter = 0f, leave = 1f;
            for (int axis = 0; axis < 2; axis++)
            {
                float p = axis == 0 ? from.x : from.y, d = (axis == 0 ? to.x : to.y) - p;
                float lo = (axis == 0 ? b.min.x - grow.x : b.min.y - grow.y), hi = (axis == 0 ? b.max.x + grow.x : b.max.y + grow.y);
                if (Mathf.Abs(d) < 1e-6f) { if (p < lo || p > hi) return -1f; continue; }
                float t0 = (lo - p) / d, t1 = (hi - p) / d;
                enter = Mathf.Max(enter, Mathf.Min(t0, t1));
                leave = Mathf.Min(leave, Mathf.Max(t0, t1));
            }
            return enter <= leave ? enter : -1f;
        }

        static List<Collider2D> Live()
        {
            List<Collider2D> all = new List<Collider2D>();
            foreach (GameObject go in Engine.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D k && k.enabled && !k.destroyed) all.Add(k);
            return all;
        }

        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // a physics step's contacts: pairs that overlap now and did not before get OnTriggerEnter2D, each told of the other
        internal static void Contacts()
        {
            List<Collider2D> all = Live();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject) continue;
                    Bounds x = a.bounds, y = b.bounds;
                    if (x.min.x > y.max.x || x.max.x < y.min.x || x.min.y > y.max.y || x.max.y < y.min.y) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    if (a.isActiveAndEnabled && b.isActiveAndEnabled) Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                    if (a.isActiveAndEnabled && b.isActiveAndEnabled) Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            touching = now;
        }
    }
}
