// Stand-in for the Unity engine: plain 2D physics (motion, trigger enters, point overlap) and a 3D box raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal Vector2 center
        {
            get
            {
                var scale = transform.lossyScale;
                return (Vector2)transform.position + new Vector2(offset.x * scale.x, offset.y * scale.y);
            }
        }

        internal abstract bool Contains(Vector2 point);

        /// <summary>The point of this collider nearest to the given one.</summary>
        internal abstract Vector2 Closest(Vector2 point);

        internal bool Overlaps(Collider2D other)
        {
            if (this is CircleCollider2D a && other is CircleCollider2D b)
                return (a.center - b.center).magnitude < a.worldRadius + b.worldRadius;
            if (other is CircleCollider2D circle)
                return (Closest(circle.center) - circle.center).magnitude < circle.worldRadius;
            if (this is CircleCollider2D) return other.Overlaps(this);
            var (box1, box2) = ((BoxCollider2D)this, (BoxCollider2D)other);
            var d = box1.center - box2.center;
            return Math.Abs(d.x) < box1.half.x + box2.half.x && Math.Abs(d.y) < box1.half.y + box2.half.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 half => new Vector2(Math.Abs(size.x * transform.lossyScale.x) / 2, Math.Abs(size.y * transform.lossyScale.y) / 2);

        internal override bool Contains(Vector2 point) => Closest(point) == point;

        /// <summary>
        /// The box stays axis-aligned and ignores the transform's rotation, unlike Unity, where a
        /// BoxCollider2D turns with its transform.
        /// </summary>
        internal override Vector2 Closest(Vector2 point)
        {
            var c = center;
            return new Vector2(Math.Clamp(point.x, c.x - half.x, c.x + half.x), Math.Clamp(point.y, c.y - half.y, c.y + half.y));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float worldRadius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));

        internal override bool Contains(Vector2 point) => (point - center).magnitude <= worldRadius;

        internal override Vector2 Closest(Vector2 point) =>
            Contains(point) ? point : center + (point - center) * (worldRadius / (point - center).magnitude);
    }

    /// <summary>Mass 1, no gravity: moves by its velocity each frame.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        private static IEnumerable<T> Live<T>() where T : Component =>
            EngineHost.objects.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).ToList();

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) =>
            Live<Collider2D>().FirstOrDefault(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains(point));

        /// <summary>One physics step: bodies move, and colliders that begin to overlap get OnTriggerEnter2D.</summary>
        internal static void Step()
        {
            foreach (var body in Live<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Any two enabled colliders on different objects trigger here, with no trigger flag
            // and no Rigidbody2D needed, and nothing is sent on stay or exit. Unity, by contrast,
            // sends OnTriggerEnter2D only when one of the pair is a trigger and a Rigidbody2D is
            // involved.
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Enter(a, b);
                Enter(b, a);
            }
            touching = now;
        }

        /// <summary>As in the engine, disabled behaviours get the message too.</summary>
        private static void Enter(Collider2D self, Collider2D other)
        {
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (b.gameObject.live && !b.destroyed) b.Send("OnTriggerEnter2D", other);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>The nearest box collider (axis-aligned, scaled by its transform) that the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var best = maxDistance;
            foreach (var box in EngineHost.objects.Where(o => o.live).SelectMany(o => o.components.OfType<BoxCollider>()))
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                var c = box.transform.position + Vector3.Scale(box.center, box.transform.lossyScale);
                var h = Vector3.Scale(box.size, box.transform.lossyScale) / 2;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (var axis = 0; axis < 3; axis++)
                {
                    float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(c, axis) - Math.Abs(Axis(h, axis)), hi = Axis(c, axis) + Math.Abs(Axis(h, axis));
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < lo || o > hi) far = float.NegativeInfinity;
                        continue;
                    }
                    var (t1, t2) = ((lo - o) / d, (hi - o) / d);
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray whose origin lies inside a box hits it at distance 0, unlike Unity, whose
                // raycasts do not detect colliders that contain their origin.
                var t = Math.Max(near, 0);
                if (far >= t && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * t, distance = t };
                }
            }
            return hitInfo.collider != null;
        }

        private static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }
}
