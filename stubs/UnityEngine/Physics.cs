// Stand-in for Unity's physics: sphere and axis-aligned box colliders, raycasts, trigger enter and exit,
// and rigidbodies moved by their forces with drag. No gravity and no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class PhysicMaterial : Object
    {
        public PhysicMaterial(string name) { this.name = name; }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial sharedMaterial;
        public Vector3 center;

        internal Vector3 worldCenter { get { return transform.position + transform.rotation * center; } }
        internal abstract Vector3 Closest(Vector3 p);

        // Distance along the ray to where it enters this collider.
        internal abstract bool Enter(Ray ray, out float distance);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 d = p - worldCenter;
            return d.magnitude <= radius ? p : worldCenter + d.normalized * radius;
        }

        internal override bool Enter(Ray ray, out float distance)
        {
            Vector3 oc = ray.origin - worldCenter;
            float b = Vector3.Dot(oc, ray.direction), c = Vector3.Dot(oc, oc) - radius * radius;
            distance = -b - (float)Math.Sqrt(Math.Max(0, b * b - c));
            return b * b - c >= 0 && distance >= 0;
        }
    }

    // Axis-aligned: the box keeps its size along the world axes whatever its rotation.
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 half { get { return size * 0.5f; } }

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 c = worldCenter, h = half;
            return new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
        }

        internal override bool Enter(Ray ray, out float distance)
        {
            Vector3 lo = worldCenter - half, hi = worldCenter + half;
            float near = 0, far = float.MaxValue;
            Slab(ray.origin.x, ray.direction.x, lo.x, hi.x, ref near, ref far);
            Slab(ray.origin.y, ray.direction.y, lo.y, hi.y, ref near, ref far);
            Slab(ray.origin.z, ray.direction.z, lo.z, hi.z, ref near, ref far);
            distance = near;
            return near <= far;
        }

        static void Slab(float origin, float direction, float lo, float hi, ref float near, ref float far)
        {
            float t1 = (lo - origin) / direction, t2 = (hi - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float drag;
        internal Vector3 force;

        public void AddForce(Vector3 f) { force += f; }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force, relativeForce;
    }

    public static class Physics
    {
        internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        static List<Collider> Colliders()
        {
            return Host.Active<Collider>().FindAll(c => c.enabled);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = maxDistance };
            foreach (Collider c in Colliders())
            {
                // Trigger colliders are never hit by the test below, unlike Unity, where raycasts
                // hit triggers by default.
                float d;
                // A ray that starts inside a collider does not hit it.
                if (!c.isTrigger && ((1 << c.gameObject.layer) & layerMask) != 0 && (c.Closest(ray.origin) - ray.origin).magnitude > 0
                    && c.Enter(ray, out d) && d <= hit.distance)
                    hit = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
            }
            return hit.collider != null;
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider s) return (b.Closest(s.worldCenter) - s.worldCenter).magnitude <= s.radius;
            if (b is SphereCollider) return Overlap(b, a);
            Vector3 d = a.worldCenter - b.worldCenter, h = ((BoxCollider)a).half + ((BoxCollider)b).half;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y && Math.Abs(d.z) <= h.z;
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Host.Active<Rigidbody>())
            {
                GameObject go = body.gameObject;
                ConstantForce cf = go.GetComponent<ConstantForce>();
                Vector3 f = body.force;
                if (cf != null && cf.enabled) f += cf.force + go.transform.rotation * cf.relativeForce;
                if (dt > 0) body.force = Vector3.zero;
                body.velocity = (body.velocity + f * dt) * Math.Max(0, 1 - body.drag * dt);
                go.transform.position += body.velocity * dt;
                float spin = body.angularVelocity.magnitude * dt * Mathf.Rad2Deg;
                if (spin > 0) go.transform.rotation = Quaternion.AngleAxis(spin, body.angularVelocity) * go.transform.rotation;
            }

            List<Collider> all = Colliders();
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            // Any trigger paired with any non-trigger collider on another object reports enter and
            // exit with no Rigidbody involved, unlike Unity, which needs a Rigidbody on at least
            // one side.
            foreach (Collider t in all)
                if (t.isTrigger)
                    foreach (Collider c in all)
                        if (!c.isTrigger && c.gameObject != t.gameObject && Overlap(t, c)) now.Add(new KeyValuePair<Collider, Collider>(t, c));
            foreach (KeyValuePair<Collider, Collider> p in now)
                if (!touching.Contains(p)) Tell(p, "OnTriggerEnter");
            foreach (KeyValuePair<Collider, Collider> p in touching)
                if (!now.Contains(p) && p.Key && p.Value) Tell(p, "OnTriggerExit");
            touching = now;
        }

        static void Tell(KeyValuePair<Collider, Collider> p, string message)
        {
            Host.SendAll(p.Key.gameObject, message, p.Value);
            Host.SendAll(p.Value.gameObject, message, p.Key);
        }
    }
}
