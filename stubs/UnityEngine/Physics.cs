// Stand-in for the Unity engine: plain physics. A Rigidbody's velocity moves it each step; trigger
// boxes report OnTriggerEnter; rays hit boxes. No gravity, collisions or wheel simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        const float mass = 1;

        public Vector3 velocity { get; set; }
        public Vector3 centerOfMass { get; set; }

        /// <summary>
        /// Mass is fixed at 1 and the velocity changes at once by force × 0.02; Unity applies the
        /// force during the next physics step, using the body's own mass.
        /// </summary>
        public void AddForce(Vector3 force) => velocity = velocity + force * (0.02f / mass);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    // An axis-aligned box around the object's world position.
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
        public bool isTrigger { get; set; }

        /// <summary>
        /// The box ignores the transform's rotation and scale; Unity's box turns and scales with
        /// them.
        /// </summary>
        internal float Min(int axis) => Axis(transform.position + center, axis) - Axis(size, axis) / 2;
        internal float Max(int axis) => Axis(transform.position + center, axis) + Axis(size, axis) / 2;
        internal static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness { get; set; }
    }

    // Holds its values only.
    public class WheelCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float suspensionDistance { get; set; } = 0.3f;
        public float rpm { get; set; }
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
        public WheelFrictionCurve forwardFriction { get; set; } = new WheelFrictionCurve { stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction { get; set; } = new WheelFrictionCurve { stiffness = 1 };
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes() => Host.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();

        // The nearest box the ray enters within maxDistance; a box the ray starts in is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction * (1 / direction.magnitude);
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Boxes())
            {
                float enter = 0, exit = maxDistance;
                bool inside = true;
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    float o = BoxCollider.Axis(origin, axis), v = BoxCollider.Axis(d, axis), min = box.Min(axis), max = box.Max(axis);
                    inside &= o > min && o < max;
                    if (Math.Abs(v) < 1e-9f)
                    {
                        if (o < min || o > max) exit = -1;
                        continue;
                    }
                    float t1 = (min - o) / v, t2 = (max - o) / v;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (inside || enter > exit || enter >= nearest) continue;
                nearest = enter;
                hitInfo = new RaycastHit { point = origin + d * enter, collider = box };
            }
            return hitInfo.collider != null;
        }

        // Moves each body by its velocity, then sends OnTriggerEnter to both objects of each pair of
        // boxes that first overlap, where one box is a trigger and one object has a Rigidbody.
        internal static void Step()
        {
            foreach (GameObject g in Host.objects.Where(g => g.activeInHierarchy).ToArray())
            {
                Rigidbody body = g.GetComponent<Rigidbody>();
                if (body) g.transform.position = g.transform.position + body.velocity * 0.02f;
            }
            List<BoxCollider> boxes = Boxes();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
                        && (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>())
                        && Enumerable.Range(0, 3).All(axis => a.Min(axis) < b.Max(axis) && b.Min(axis) < a.Max(axis)))
                        now.Add((a, b));
                }
            // Only entering is reported; Unity also sends OnTriggerStay and OnTriggerExit.
            foreach ((BoxCollider a, BoxCollider b) in now.Where(pair => !touching.Contains(pair)).ToArray())
            {
                Enter(a.gameObject, b);
                Enter(b.gameObject, a);
            }
            touching = now;
        }

        static void Enter(GameObject g, Collider other)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                Host.Send(b, "OnTriggerEnter", other);
        }
    }
}
