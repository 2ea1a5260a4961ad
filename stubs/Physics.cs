// Stand-in for Unity's physics (UnityEngine): box colliders around the transform's position (no
// rotation or scale), trigger messages between overlapping boxes, rays and the main camera.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public override string Show() => isKinematic ? null : "physics";
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        /// <summary>
        /// Keeps the direction as given, unlike Unity, which normalizes it, so a hit's distance is
        /// counted in lengths of this direction.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes() => Engine.Live().SelectMany(g => g.components).OfType<BoxCollider>().Where(c => c.enabled).ToList();

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 a0 = a.min, a1 = a.max, b0 = b.min, b1 = b.max;
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        /// <summary>Sends OnTriggerEnter, OnTriggerStay and OnTriggerExit to both objects of each pair.</summary>
        internal static void Step()
        {
            var boxes = Boxes();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            // A pair counts when either box is a trigger, unlike Unity, which also needs a
            // Rigidbody on one of the two objects.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                a.gameObject.SendMessage(message, b);
                b.gameObject.SendMessage(message, a);
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
            {
                a.gameObject.SendMessage("OnTriggerExit", b);
                b.gameObject.SendMessage("OnTriggerExit", a);
            }
            touching = now;
        }

        /// <summary>The nearest box the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            foreach (var box in Boxes())
            {
                float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
                // Starting at zero lets a ray that begins inside a box hit it at distance 0,
                // unlike Unity, which ignores colliders the ray starts inside.
                float near = 0, far = float.MaxValue;
                for (int k = 0; k < 3; k++)
                {
                    if (d[k] == 0)
                    {
                        if (o[k] < lo[k] || o[k] > hi[k]) far = -1;
                        continue;
                    }
                    float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>An orthographic view along +z, 100 pixels a unit, centred on the camera.</summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(
            transform.position + new Vector3((position.x - Screen.width / 2f) / 100f, (position.y - Screen.height / 2f) / 100f, 0), Vector3.forward);
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Empty, so nothing moves by navigation, unlike Unity's agent.
    /// </summary>
    public class NavMeshAgent : Behaviour { }
}
