// A plain stand-in of the Unity engine, written from what the scripts call: box colliders, triggers and rays, a
// camera looking straight down, and an agent that walks straight to its destination (no navmesh).
using System.Collections.Generic;

namespace UnityEngine {

    public class Collider : Component {
        public Vector3 size;
        public bool isTrigger;

        internal bool Overlaps(Collider other) {
            Vector3 d = transform.position - other.transform.position;
            for (int i = 0; i < 3; i++)
                if (System.Math.Abs(d[i]) * 2 > size[i] + other.size[i]) return false;
            return true;
        }
    }

    public struct Ray {
        public Vector3 origin, direction;
    }

    public struct RaycastHit {
        public Vector3 point;
        public Transform transform;
    }

    public static class Physics {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // The nearest box the ray enters within maxDistance, triggers included.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit();
            bool hit = false;
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider))) {
                float enter = 0, exit = maxDistance;
                for (int i = 0; i < 3; i++) {
                    float low = c.transform.position[i] - c.size[i] / 2, high = low + c.size[i];
                    float a = (low - ray.origin[i]) / ray.direction[i], b = (high - ray.origin[i]) / ray.direction[i];
                    enter = System.Math.Max(enter, System.Math.Min(a, b));
                    exit = System.Math.Min(exit, System.Math.Max(a, b));
                }
                if (enter <= exit) {
                    maxDistance = enter;
                    hitInfo.point = ray.origin + ray.direction * enter;
                    hitInfo.transform = c.transform;
                    hit = true;
                }
            }
            return hit;
        }

        // OnTriggerEnter on the first frame two colliders overlap, one of them a trigger, OnTriggerStay after; to both.
        internal static void SendTriggers() {
            Object[] all = Object.FindObjectsOfType(typeof(Collider));
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++) {
                    Collider a = (Collider)all[i], b = (Collider)all[j];
                    // No Rigidbody is needed here, unlike Unity, where one of the pair must have
                    // one, and OnTriggerExit is never sent.
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b)) now.Add((a, b));
                }
            foreach ((Collider a, Collider b) in now) {
                string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                a.gameObject.Send(message, b);
                b.gameObject.Send(message, a);
            }
            touching = now;
        }
    }

    public class Camera : Component {
        public float orthographicSize = 5;

        public static Camera main {
            get {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g ? g.GetComponent<Camera>() : null;
            }
        }

        // Screen centre is under the camera, screen up is +z, half the screen's height is orthographicSize.
        public Ray ScreenPointToRay(Vector3 position) {
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, 0, (position.y - Screen.height / 2f) * unit);
            return new Ray { origin = transform.position + offset, direction = new Vector3(0, -1, 0) };
        }
    }

    public class NavMeshAgent : Component {
        public float speed = 3.5f;
        public bool hasPath { get; private set; }
        bool stopped, destinationSet;
        Vector3 target;

        // The agent's own position until a destination is set.
        public Vector3 destination { get { return destinationSet ? target : transform.position; } }

        public bool SetDestination(Vector3 position) {
            target = position;
            // Always true here, since no path is searched; Unity returns false when the
            // destination could not be requested.
            return destinationSet = hasPath = true;
        }

        public void Stop() {
            stopped = true;
        }

        public void Resume() {
            stopped = false;
        }

        internal void Move() {
            if (!hasPath || stopped) return;
            float step = speed * Time.deltaTime, left = Vector3.Distance(transform.position, target);
            if (left <= step) {
                transform.position = target;
                hasPath = false;
            } else {
                transform.position += (target - transform.position) * (step / left);
            }
        }
    }
}
