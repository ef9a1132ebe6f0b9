// Stand-in for the Unity engine (UnityEngine): Physics queries (rays against the box and sphere colliders of live objects; overlaps find nothing), RaycastHit, Collision, ContactPoint, QueryTriggerInteraction. Not Unity's code.
using System;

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

        public static Collider[] OverlapSphere(Vector3 position, float radius) => new Collider[0];
    }
}
