// Stand-in for the game engine's physics, plainly, on axis-aligned box bounds: ray casts, sphere
// overlaps and trigger messages. A Rigidbody keeps its velocity; forces change it; nothing integrates.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    /// <summary>
    /// Only None here; Unity's enum also has flags that freeze position and rotation axes.
    /// </summary>
    public enum RigidbodyConstraints { None }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
            // Force and Acceleration scale by Time.deltaTime here, whereas Unity uses the fixed
            // physics timestep.
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.deltaTime;
            velocity = velocity + force;
        }

        /// <summary>Pushes away from the explosion, weaker with distance, nothing beyond the radius;
        /// upwardsModifier lowers the explosion's centre to lift the body.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 offset = transform.position - explosionPosition;
            // With a radius of zero, a body off the centre gets nothing here, whereas Unity then
            // applies the full force at any distance.
            if (offset.magnitude > explosionRadius) return;
            Vector3 direction = (offset + Vector3.up * upwardsModifier).normalized;
            AddForce(direction * explosionForce * (1f - offset.magnitude / explosionRadius), mode);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                    if (t.gameObject.GetComponent<Rigidbody>() is Rigidbody body) return body;
                return null;
            }
        }

        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            // Axis-aligned and ignoring rotation, unlike Unity's BoxCollider, which turns with its
            // object.
            Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
            Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2f;
            min = c - half;
            max = c + half;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider body, Collider trigger)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] Live()
        {
            return EngineHost.objects.ToArray().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToArray();
        }

        static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        /// <summary>The nearest collider along the ray; a collider that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Live())
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                float near = 0f, far = maxDistance;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float o = Get(origin, axis), v = Get(d, axis), lo = Get(min, axis), hi = Get(max, axis);
                    if (Math.Abs(v) < 1e-6f) { if (o < lo || o > hi) near = float.MaxValue; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                bool inside = Inside(origin, min, max);
                if (near <= far && !inside && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
                }
            }
            return hitInfo.collider != null;
        }

        static bool Inside(Vector3 p, Vector3 min, Vector3 max)
        {
            return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Live().Where(c =>
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                Vector3 closest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
                return Vector3.Distance(closest, position) <= radius;
            }).ToArray();
        }

        static bool Overlap(Collider a, Collider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        /// <summary>Sends OnTriggerEnter/OnTriggerExit to both objects when a collider under a Rigidbody
        /// starts or stops overlapping a trigger collider.</summary>
        internal static void UpdateTriggers()
        {
            Collider[] live = Live();
            foreach (Collider trigger in live.Where(c => c.isTrigger))
                foreach (Collider body in live)
                {
                    Rigidbody rb = body.attachedRigidbody;
                    // A trigger under a Rigidbody meeting a collider with none sends nothing here,
                    // whereas Unity sends the messages when either side has one.
                    if (body == trigger || rb == null || rb == trigger.attachedRigidbody) continue;
                    bool overlap = Overlap(body, trigger), was = touching.Contains((body, trigger));
                    if (overlap == was) continue;
                    if (overlap) touching.Add((body, trigger)); else touching.Remove((body, trigger));
                    // No OnTriggerStay is sent here, unlike Unity, which sends it each physics
                    // step while the two overlap.
                    string message = overlap ? "OnTriggerEnter" : "OnTriggerExit";
                    Send(trigger.gameObject, message, body);
                    Send(body.gameObject, message, trigger);
                }
            touching.RemoveWhere(p => !live.Contains(p.body) || !live.Contains(p.trigger));
        }

        static void Send(GameObject target, string message, Collider other)
        {
            foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToArray())
                EngineHost.Call(mb, message, new object[] { other });
        }
    }
}
