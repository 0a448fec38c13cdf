// A stand-in for the Unity engine: plain physics. Colliders are boxes from their bounds; rays, line
// casts and sphere overlaps test enabled colliders; a pair that starts to overlap sends
// OnTriggerEnter or OnCollisionEnter. Rigidbodies move by their velocity, with no gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        /// <summary>The collider's size before its object's scale.</summary>
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
                return new Bounds(transform.TransformPoint(center), Vector3.Scale(s, LocalSize));
            }
        }

        /// <summary>
        /// Looks only on the collider's own object, while Unity also returns a Rigidbody found on a
        /// parent.
        /// </summary>
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

        internal override void CopyTo(Component clone)
        {
            Collider c = (Collider)clone;
            c.enabled = enabled;
            c.isTrigger = isTrigger;
            c.center = center;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalSize { get { return size; } }
        internal override void CopyTo(Component clone) { base.CopyTo(clone); ((BoxCollider)clone).size = size; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
        internal override void CopyTo(Component clone) { base.CopyTo(clone); ((SphereCollider)clone).radius = radius; }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        /// <summary>
        /// The capsule always stands along the local y axis, and its height is raised to at least
        /// its diameter, while Unity's capsule can also lie along x or z.
        /// </summary>
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }

        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            ((CapsuleCollider)clone).radius = radius;
            ((CapsuleCollider)clone).height = height;
        }
    }

    public class CharacterController : CapsuleCollider
    {
        /// <summary>Moves along the ground at the speed given per second.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            // Moves horizontally only, with no gravity and no collision, and always reports true,
            // while Unity's SimpleMove applies gravity, stops at colliders and returns whether the
            // controller is grounded.
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }

    }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic, freezeRotation;
        public RigidbodyConstraints constraints;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void MovePosition(Vector3 p) { transform.position = p; }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Impulse)
                force /= mass;
            velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
        }

        public void AddExplosionForce(float force, Vector3 explosionPosition, float radius) { AddExplosionForce(force, explosionPosition, radius, 0); }

        /// <summary>A push away from the point, weaker with distance; the upwards modifier lifts the point below.</summary>
        public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier)
        {
            explosionPosition.y -= upwardsModifier;
            Vector3 d = transform.position - explosionPosition;
            float falloff = radius > 0 ? Mathf.Clamp01(1 - d.magnitude / radius) : 1;
            AddForce(d.normalized * force * falloff, ForceMode.Force);
        }

        internal void Simulate(float dt)
        {
            if (isKinematic)
                return;
            Vector3 v = velocity;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            transform.position += v * dt;
        }

        internal override void CopyTo(Component clone)
        {
            Rigidbody r = (Rigidbody)clone;
            r.velocity = velocity;
            r.mass = mass;
            r.isKinematic = isKinematic;
            r.freezeRotation = freezeRotation;
            r.constraints = constraints;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return EngineHost.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.MaxValue); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.MaxValue); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            Ray ray = new Ray(origin, direction);
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                Bounds b = c.bounds;
                float d;
                if (b.IntersectRay(ray, out d) && d <= maxDistance && d < hitInfo.distance && d > 0)
                    hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = Normal(b, ray.GetPoint(d)) };
            }
            return hitInfo.collider != null;
        }

        /// <summary>The face normal of the box where the point lies.</summary>
        static Vector3 Normal(Bounds b, Vector3 p)
        {
            Vector3 local = p - b.center, best = Vector3.up;
            float closest = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float gap = Math.Abs(Math.Abs(local[i]) - b.extents[i]);
                if (gap < closest)
                {
                    closest = gap;
                    best = Vector3.zero;
                    best[i] = Math.Sign(local[i]) >= 0 ? 1 : -1;
                }
            }
            return best;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            return Raycast(start, end - start, out hitInfo, (end - start).magnitude);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }

        /// <summary>Moves the rigidbodies and sends the messages of pairs that start to overlap.</summary>
        internal static void Simulate(float dt)
        {
            foreach (GameObject g in EngineHost.Live().Where(g => g.activeInHierarchy))
                foreach (Rigidbody r in g.components.OfType<Rigidbody>().ToList())
                    r.Simulate(dt);
            List<Collider> cs = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a)))
                        continue;
                    // A trigger pair sends its message even when neither object has a Rigidbody,
                    // which Unity requires. Only enter messages are sent here, while Unity also
                    // sends stay and exit messages.
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                    else if (a.attachedRigidbody != null || b.attachedRigidbody != null)
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    /// <summary>Goes straight to its destination at its speed until stopped.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool stopped;
        Vector3 target;
        bool hasTarget;

        public Vector3 destination
        {
            get { return hasTarget ? target : transform.position; }
            set { target = value; hasTarget = true; }
        }

        public void Stop(bool stopUpdates) { stopped = true; }
        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        internal void Advance(float dt)
        {
            if (stopped || !hasTarget)
                return;
            Vector3 d = target - transform.position;
            float step = speed * dt;
            transform.position = d.magnitude <= step ? target : transform.position + d.normalized * step;
        }
    }

    /// <summary>A flat terrain at its object's height.</summary>
    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain
        {
            get { return EngineHost.Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Terrain>()).FirstOrDefault(t => t != null); }
        }

        /// <summary>
        /// Returns the terrain object's own world height for any point, while Unity samples the
        /// heightmap and gives the height relative to the terrain's position.
        /// </summary>
        public float SampleHeight(Vector3 worldPosition) { return transform.position.y; }
    }
}
