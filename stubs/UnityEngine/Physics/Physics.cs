// Stand-in for the Unity engine (UnityEngine): Physics queries (rays against the box and sphere colliders of live objects, OverlapSphere),
// the physics step's contacts (OnTrigger/OnCollision Enter, Stay, Exit; nothing is moved), RaycastHit, Collision, ContactPoint, QueryTriggerInteraction. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { Ignore = 1 }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public Vector3 relativeVelocity { get; set; }
    }

    // a ray meets the BoxCollider/SphereCollider of active objects (nearest first); nothing else is simulated
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Hit(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers, true);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Hit(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, true);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Hit(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers, true);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction) =>
            Hit(origin, direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction != QueryTriggerInteraction.Ignore);

        static bool Hit(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, bool triggers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return false;
            foreach (Collider c in Engine.FindAll(typeof(Collider), false))
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !triggers)) continue;
                float d = c is BoxCollider b ? Box(b, origin, dir) : c is SphereCollider s ? Sphere(s, origin, dir) : -1f;
                if (d < 0f || d > maxDistance || (hitInfo.collider != null && d >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * d };
            }
            return hitInfo.collider != null;
        }

        // the ray in the box's own space (scale and rotation undone): slab test; a ray starting inside meets nothing
        static float Box(BoxCollider b, Vector3 origin, Vector3 dir)
        {
            Transform t = b.transform;
            Vector3 ol = t.InverseTransformPoint(origin) - b.center, vl = t.InverseTransformPoint(origin + dir) - b.center - ol, el = b.size * 0.5f;
            float[] o = { ol.x, ol.y, ol.z }, v = { vl.x, vl.y, vl.z }, e = { Math.Abs(el.x), Math.Abs(el.y), Math.Abs(el.z) };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(v[i]) < 1e-9f) { if (Math.Abs(o[i]) > e[i]) return -1f; continue; }
                float t1 = (-e[i] - o[i]) / v[i], t2 = (e[i] - o[i]) / v[i];
                near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0f ? near : -1f;
        }

        static float Sphere(SphereCollider s, Vector3 origin, Vector3 dir)
        {
            Vector3 l = s.transform.Lossy(), m = origin - s.transform.TransformPoint(s.center);
            float r = s.radius * Math.Max(Math.Abs(l.x), Math.Max(Math.Abs(l.y), Math.Abs(l.z)));
            float bb = Vector3.Dot(m, dir), cc = Vector3.Dot(m, m) - r * r, disc = bb * bb - cc;
            if (cc <= 0f || disc < 0f) return -1f;
            float d = -bb - (float)Math.Sqrt(disc);
            return d >= 0f ? d : -1f;
        }

        // the colliders of active objects (triggers too) that the sphere meets
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var ball = new Shape { c = position, a = position, b = position, r = radius };
            return Engine.FindAll(typeof(Collider), false).Cast<Collider>().Where(c => ShapeOf(c) is Shape s && Meet(s, ball, out _, out _)).ToArray();
        }

        // ---- contacts: at each physics step, the pairs of colliders of active objects that meet, with a Rigidbody to one of them
        // (with no trigger in the pair, a non-kinematic one, as Unity's matrix has it; none between colliders of one Rigidbody), are
        // told OnTriggerEnter/Stay/Exit(the other Collider), else OnCollisionEnter/Stay/Exit(a Collision): on the scripts of both
        // objects and of their Rigidbody's object, disabled scripts too. A pair that a destroy or deactivation ends gets no Exit (as in Unity).
        internal static readonly Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();   // met at the last step: a trigger pair?

        internal static void Step()
        {
            var all = new List<(Collider c, Shape s, Rigidbody rb)>();
            foreach (Collider c in Engine.FindAll(typeof(Collider), false)) if (ShapeOf(c) is Shape s) all.Add((c, s, Body(c)));
            var now = new Dictionary<(Collider, Collider), bool>();
            var sends = new List<(string msg, Collider x, Collider y, Vector3 point, Vector3 normal)>();
            for (int i = 0; i < all.Count; i++)
            {
                var x = all[i];
                if (x.rb is null) continue;
                for (int j = 0; j < all.Count; j++)
                {
                    var y = all[j];
                    if (j == i || (!(y.rb is null) && j < i) || ReferenceEquals(x.rb, y.rb)) continue;
                    bool trigger = x.c.isTrigger || y.c.isTrigger;
                    if (!trigger && x.rb.isKinematic && (y.rb is null || y.rb.isKinematic)) continue;
                    if (!Meet(x.s, y.s, out Vector3 point, out Vector3 normal)) continue;
                    var key = touching.ContainsKey((y.c, x.c)) ? (y.c, x.c) : (x.c, y.c);
                    bool had = touching.TryGetValue(key, out bool was);
                    if (had && was != trigger) sends.Add((Kind(was) + "Exit", x.c, y.c, point, normal));
                    now[key] = trigger;
                    sends.Add((Kind(trigger) + (had && was == trigger ? "Stay" : "Enter"), x.c, y.c, point, normal));
                }
            }
            foreach (var kv in touching)
                if (!now.ContainsKey(kv.Key) && Live(kv.Key.Item1) && Live(kv.Key.Item2))
                    sends.Add((Kind(kv.Value) + "Exit", kv.Key.Item1, kv.Key.Item2, Vector3.zero, Vector3.zero));
            touching.Clear();
            foreach (var kv in now) touching[kv.Key] = kv.Value;
            foreach (var e in sends.OrderBy(e => e.msg.StartsWith("OnCollision")))   // triggers first
            {
                bool exit = e.msg.EndsWith("Exit");
                if (exit || (Live(e.x) && Live(e.y))) Send(e.msg, e.x, e.y, e.point, e.normal, exit);
                if (exit || (Live(e.x) && Live(e.y))) Send(e.msg, e.y, e.x, e.point, -e.normal, exit);
            }
        }
        static string Kind(bool trigger) => trigger ? "OnTrigger" : "OnCollision";
        static bool Live(Collider c) => !c.destroyed && !c.go.destroyed && c.go.activeInHierarchy;
        static Rigidbody Body(Collider c)
        {
            for (var t = c.transform; !(t is null); t = t.parentField) if (t.go.Get(typeof(Rigidbody)) is Rigidbody r) return r;
            return null;
        }
        static void Send(string msg, Collider self, Collider other, Vector3 point, Vector3 normal, bool exit)
        {
            object arg = other;
            if (msg.StartsWith("OnCollision"))
                arg = new Collision
                {
                    collider = other,
                    contacts = exit ? new ContactPoint[0] : new[] { new ContactPoint { point = point, normal = normal } },
                    relativeVelocity = (Body(other)?.velocity ?? Vector3.zero) - (Body(self)?.velocity ?? Vector3.zero)
                };
            var rb = Body(self);
            foreach (var g in rb is null || rb.go == self.go ? new[] { self.go } : new[] { self.go, rb.go })
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed) Engine.Call(b, msg, arg is Collision ? typeof(Collision) : typeof(Collider), arg);
        }

        // ---- the volume of a collider: a box (centre c, unit axes u, half sizes e) or the points within r of a segment a-b
        // (a sphere when a == b, a capsule); a mesh collider is the box of its mesh's bounds
        internal sealed class Shape
        {
            public bool box; public Vector3 c, a, b; public Vector3[] u; public float[] e; public float r;
            public float Reach => box ? (float)Math.Sqrt(e[0] * e[0] + e[1] * e[1] + e[2] * e[2]) : (b - a).magnitude * 0.5f + r;
        }

        internal static Shape ShapeOf(Collider col)
        {
            Transform t = col.transform;
            Vector3 l = t.Lossy();
            Quaternion q = t.rotation;
            float[] s = { Math.Abs(l.x), Math.Abs(l.y), Math.Abs(l.z) };
            Vector3[] u = { q * Vector3.right, q * Vector3.up, q * Vector3.forward };
            Shape Box(Vector3 center, Vector3 half) =>
                new Shape { box = true, c = t.TransformPoint(center), u = u, e = new[] { Math.Abs(half.x) * s[0], Math.Abs(half.y) * s[1], Math.Abs(half.z) * s[2] } };
            switch (col)
            {
                case BoxCollider bx: return Box(bx.center, bx.size * 0.5f);
                case MeshCollider m: return m.sharedMesh == null ? null : Box(m.sharedMesh.bounds.center, m.sharedMesh.bounds.extents);
                case SphereCollider sp:
                    Vector3 o = t.TransformPoint(sp.center);
                    return new Shape { c = o, a = o, b = o, r = sp.radius * Math.Max(s[0], Math.Max(s[1], s[2])) };
                case CapsuleCollider _:   // Unity's default capsule (nothing sets another): centred, radius 0.5, height 2, along y
                    float r = 0.5f * Math.Max(s[0], s[2]), h = Math.Max(0f, s[1] - r);
                    Vector3 p = t.position;
                    return new Shape { c = p, a = p - u[1] * h, b = p + u[1] * h, r = r };
            }
            return null;
        }

        // do x and y meet? then a point of y's surface towards x and the normal from y to x
        internal static bool Meet(Shape x, Shape y, out Vector3 point, out Vector3 normal)
        {
            point = normal = Vector3.zero;
            if ((x.c - y.c).magnitude > x.Reach + y.Reach) return false;
            if (x.box && y.box)
            {
                point = Closest(y, x.c);
                return Boxes(x, y, out normal);
            }
            Shape seg = x.box ? y : x, other = x.box ? x : y;
            Vector3 ps = Nearest(seg, other), po = Closest(other, ps), px = x.box ? po : ps, py = x.box ? ps : po;
            float dist = (px - py).magnitude;
            if (dist > x.r + y.r) return false;
            normal = dist > 1e-6f ? (px - py) / dist : (x.c - y.c).normalized;
            point = py + normal * y.r;
            return true;
        }

        // the point of the box, or of the segment, nearest to p
        static Vector3 Closest(Shape s, Vector3 p)
        {
            if (s.box)
            {
                Vector3 d = p - s.c, q = s.c;
                for (int i = 0; i < 3; i++) q += s.u[i] * Mathf.Clamp(Vector3.Dot(d, s.u[i]), -s.e[i], s.e[i]);
                return q;
            }
            Vector3 ab = s.b - s.a;
            float len = Vector3.Dot(ab, ab);
            return len < 1e-12f ? s.a : s.a + ab * Mathf.Clamp01(Vector3.Dot(p - s.a, ab) / len);
        }

        // the point of segment s nearest to o (box or segment): the distance along s is convex, so a ternary search finds it
        static Vector3 Nearest(Shape s, Shape o)
        {
            float D(float t) { Vector3 p = Vector3.LerpUnclamped(s.a, s.b, t); return (p - Closest(o, p)).sqrMagnitude; }
            float lo = 0f, hi = 1f;
            for (int i = 0; i < 40 && s.a != s.b; i++)
            {
                float m1 = lo + (hi - lo) / 3f, m2 = hi - (hi - lo) / 3f;
                if (D(m1) <= D(m2)) hi = m2; else lo = m1;
            }
            return Vector3.LerpUnclamped(s.a, s.b, (lo + hi) * 0.5f);
        }

        // two boxes meet unless one of the 15 axes (3 faces each, 9 edge pairs) separates them; normal: the axis of least overlap
        static bool Boxes(Shape x, Shape y, out Vector3 normal)
        {
            normal = Vector3.up;
            float least = float.PositiveInfinity;
            Vector3 d = x.c - y.c;
            var axes = x.u.Concat(y.u).Concat(x.u.SelectMany(a => y.u.Select(b => Vector3.Cross(a, b))));
            foreach (Vector3 ax in axes)
            {
                if (ax.sqrMagnitude < 1e-8f) continue;
                Vector3 n = ax.normalized;
                float over = Extent(x, n) + Extent(y, n) - Math.Abs(Vector3.Dot(d, n));
                if (over < 0f) return false;
                if (over < least) { least = over; normal = Vector3.Dot(d, n) < 0f ? -n : n; }
            }
            return true;
        }
        static float Extent(Shape s, Vector3 n) =>
            s.e[0] * Math.Abs(Vector3.Dot(s.u[0], n)) + s.e[1] * Math.Abs(Vector3.Dot(s.u[1], n)) + s.e[2] * Math.Abs(Vector3.Dot(s.u[2], n));
    }
}
