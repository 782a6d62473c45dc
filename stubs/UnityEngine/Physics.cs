// Part of the plain stand-in for the Unity engine: 2D box colliders and ray casts against them.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        // Enabled BoxCollider2Ds on active objects, as axis-aligned boxes (world position + offset, size x lossyScale). A zero direction is a point test;
        // otherwise the nearest hit along the ray (a box holding the origin is hit at 0). Ties go to the object created last.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            var best = new RaycastHit2D { distance = float.PositiveInfinity };
            float len = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            float dx = len == 0 ? 0 : direction.x / len, dy = len == 0 ? 0 : direction.y / len;
            foreach (var go in EngineHost.Objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    if (!(c is BoxCollider2D box) || !box.enabled) continue;
                    Vector3 ctr = box.transform.position + box.offset, s = box.transform.lossyScale;
                    float hx = Math.Abs(box.size.x * s.x) / 2, hy = Math.Abs(box.size.y * s.y) / 2;
                    float t = Enter(origin.x - ctr.x, dx, hx), ty = Enter(origin.y - ctr.y, dy, hy);
                    float exit = Math.Min(Exit(origin.x - ctr.x, dx, hx), Exit(origin.y - ctr.y, dy, hy));
                    t = Math.Max(Math.Max(t, ty), 0);
                    if (t > exit || t > distance || (len == 0 && t > 0) || t > best.distance) continue;
                    best = new RaycastHit2D { collider = box, distance = t, point = new Vector2(origin.x + dx * t, origin.y + dy * t) };
                }
            }
            if (best.collider == null) best.distance = 0;
            return best;
        }

        // Slab test on one axis: o = origin - centre, d = direction, h = half extent.
        static float Enter(float o, float d, float h) => d == 0 ? (Math.Abs(o) <= h ? float.NegativeInfinity : float.PositiveInfinity) : Math.Min((-h - o) / d, (h - o) / d);
        static float Exit(float o, float d, float h) => d == 0 ? (Math.Abs(o) <= h ? float.PositiveInfinity : float.NegativeInfinity) : Math.Max((-h - o) / d, (h - o) / d);
    }
}
