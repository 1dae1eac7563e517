// Stand-in for the Unity engine (plain: lets the code run, renders nothing): 2D colliders, hit tests and layers.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 p)
        {
            return false;
        }

        internal virtual bool RayEntry(Vector2 origin, Vector2 dir, float distance, out float t)
        {
            t = 0f;
            return false;
        }
    }

    /// <summary>World box: centre = transform.position + offset, extent = size (scale not applied).</summary>
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        public Vector2 offset { get; set; }

        /// <summary>
        /// The box ignores the transform's rotation and scale, unlike Unity, where a BoxCollider2D
        /// turns with the transform and its size and offset are multiplied by the lossy scale.
        /// </summary>
        void Box(out float minx, out float miny, out float maxx, out float maxy)
        {
            Vector3 p = transform.position;
            float cx = p.x + offset.x, cy = p.y + offset.y;
            minx = cx - Math.Abs(size.x) / 2f;
            maxx = cx + Math.Abs(size.x) / 2f;
            miny = cy - Math.Abs(size.y) / 2f;
            maxy = cy + Math.Abs(size.y) / 2f;
        }

        internal override bool Contains(Vector2 p)
        {
            Box(out float minx, out float miny, out float maxx, out float maxy);
            return p.x >= minx && p.x <= maxx && p.y >= miny && p.y <= maxy;
        }

        internal override bool RayEntry(Vector2 origin, Vector2 dir, float distance, out float t)
        {
            Box(out float minx, out float miny, out float maxx, out float maxy);
            double tmin = 0.0, tmax = distance;
            if (!Slab(origin.x, dir.x, minx, maxx, ref tmin, ref tmax) || !Slab(origin.y, dir.y, miny, maxy, ref tmin, ref tmax))
            {
                t = 0f;
                return false;
            }
            t = (float)tmin;
            return true;
        }

        static bool Slab(float o, float d, float min, float max, ref double tmin, ref double tmax)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            double a = (min - o) / (double)d, b = (max - o) / (double)d;
            if (a > b) (a, b) = (b, a);
            tmin = Math.Max(tmin, a);
            tmax = Math.Min(tmax, b);
            return tmin <= tmax;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public struct RaycastHit
    {
        public Transform transform
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Hit tests over the active, enabled colliders. Of several hits the one nearest the camera
    /// wins (smallest z), then the latest created.
    /// </summary>
    public class Physics2D
    {
        static bool Better(Collider2D c, float d, Collider2D best, float bestd)
        {
            if (best == null) return true;
            if (d != bestd) return d < bestd;
            float z = c.transform.position.z, bz = best.transform.position.z;
            if (z != bz) return z < bz;
            return c.serial > best.serial;
        }

        /// <summary>
        /// Layers are never checked, so every live collider can be hit. In Unity, OverlapPoint and
        /// Raycast skip the Ignore Raycast layer unless a layer mask says otherwise.
        /// </summary>
        static bool Live(Component c, out Collider2D coll)
        {
            coll = c as Collider2D;
            return coll != null && !coll.destroyed && coll.isActiveAndEnabled;
        }

        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D best = null;
            foreach (Component c in Engine.components)
            {
                if (Live(c, out Collider2D coll) && coll.Contains(point) && Better(coll, 0f, best, 0f)) best = coll;
            }
            return best;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            Collider2D best = null;
            float bestd = 0f;
            float len = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 dir = len > 0f ? new Vector2(direction.x / len, direction.y / len) : direction;
            foreach (Component c in Engine.components)
            {
                if (Live(c, out Collider2D coll) && coll.RayEntry(origin, dir, distance, out float t) && Better(coll, t, best, bestd))
                {
                    best = coll;
                    bestd = t;
                }
            }
            return new RaycastHit2D { collider = best };
        }
    }

    /// <summary>No 3D colliders here: nothing is ever hit.</summary>
    public class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    /// <summary>Layers: 0 "Default", 5 "UI"; others named with EngineHost.SetLayerName.</summary>
    public struct LayerMask
    {
        int mask;

        public int value
        {
            get { return mask; }
        }

        public static implicit operator int(LayerMask m)
        {
            return m.mask;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { mask = value };
        }

        public static string LayerToName(int layer)
        {
            return Engine.layernames.TryGetValue(layer, out string n) ? n : "";
        }
    }
}
