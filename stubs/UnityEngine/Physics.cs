// Stand-in for the Unity engine, written for this project: colliders, raycasts, triggers, the
// camera and the navigation agent. A collider is a box in the world (its object's position plus
// center, of its size), neither turned nor scaled; a 2D collider is the same in x and y.
// The one screen-to-world mapping: the camera looks along +z whatever its rotation, and a screen
// point lies 100 pixels to the unit around the camera's position, the screen's centre on it; the
// ray through a point runs from there along +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal bool live { get { return this && enabled && gameObject.activeInHierarchy; } }

        internal float Min(int axis) { return At(transform.position + center, axis) - At(size, axis) / 2; }
        internal float Max(int axis) { return At(transform.position + center, axis) + At(size, axis) / 2; }

        internal static float At(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        /// <summary>How far along the ray it enters this box, or -1 where it does not.</summary>
        internal float Enter(Ray ray)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = At(ray.origin, axis), d = At(ray.direction, axis);
                if (d == 0)
                {
                    if (o < Min(axis) || o > Max(axis))
                        return -1;
                    continue;
                }
                float t1 = (Min(axis) - o) / d, t2 = (Max(axis) - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }

        internal bool Overlaps(Collider other)
        {
            for (int axis = 0; axis < 3; axis++)
                if (Max(axis) <= other.Min(axis) || other.Max(axis) <= Min(axis))
                    return false;
            return true;
        }
    }

    public sealed class BoxCollider : Collider
    {
    }

    public sealed class MeshCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics
    {
        internal static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        /// <summary>The nearest live collider that the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (Collider collider in Colliders())
            {
                float distance = collider.Enter(ray);
                if (distance >= 0 && (hitInfo.collider == null || distance < hitInfo.distance))
                {
                    hitInfo.collider = collider;
                    hitInfo.distance = distance;
                }
            }
            return hitInfo.collider != null;
        }

        static List<Collider> Colliders()
        {
            return GameObject.all.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.live).ToList();
        }

        /// <summary>Moves the agents, then sends OnTriggerEnter to both objects of each pair that
        /// starts to overlap with a trigger among them, to disabled behaviours too.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (NavMeshAgent agent in Host.Running<NavMeshAgent>())
                agent.Move(deltaTime);
            List<Collider> colliders = Colliders();
            List<Tuple<Collider, Collider>> now = new List<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b))
                        now.Add(Tuple.Create(a, b));
                }
            List<Tuple<Collider, Collider>> entered = now.Where(pair => !touching.Contains(pair)).ToList();
            touching.Clear();
            touching.UnionWith(now);
            foreach (Tuple<Collider, Collider> pair in entered)
            {
                Touch(pair.Item1, pair.Item2);
                Touch(pair.Item2, pair.Item1);
            }
        }

        static void Touch(Collider self, Collider other)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Host.Call(behaviour, "OnTriggerEnter", other);
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Host.Running<BoxCollider2D>().FirstOrDefault(c =>
                Math.Abs(point.x - c.transform.position.x - c.offset.x) <= c.size.x / 2
                && Math.Abs(point.y - c.transform.position.y - c.offset.y) <= c.size.y / 2);
        }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Host.Running<Camera>().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera")); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) / 100, eye.y + (position.y - Screen.height / 2f) / 100, eye.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
        }
    }

    public sealed class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 target;

        public float speed = 3.5f;

        public Vector3 destination
        {
            get { return hasDestination ? target : transform.position; }
            set { target = value; hasDestination = true; }
        }

        /// <summary>Moves its object towards the destination at its speed.</summary>
        internal void Move(float deltaTime)
        {
            float left = Vector3.Distance(target, transform.position), step = speed * deltaTime;
            if (hasDestination && left > 0)
                transform.position = left <= step ? target : transform.position + (target - transform.position) * (step / left);
        }
    }
}
