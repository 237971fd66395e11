// A plain stand-in of the Unity engine, written from what the scripts call: the frame loop, levels, time, screen,
// input, and what a frame shows or plays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public static class Application {
        // Filled by the host: the code that builds each level, by name.
        public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
        // Set by Quit; the host reads it and stops.
        public static bool hasQuit;

        public static void LoadLevel(string name) {
            foreach (GameObject g in GameObject.scene.ToArray())
                if (!g.keep) Object.Destroy(g);
            GameObject.scene.RemoveAll(g => g.destroyed);
            levels[name]();
        }

        public static void Quit() {
            hasQuit = true;
        }

        // Runs one frame of Time.deltaTime.
        public static void RunFrame() {
            GameObject[] objects = GameObject.Active();
            foreach (GameObject g in objects)
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                    if (g.live && !b.started) {
                        b.started = true;
                        b.Call("Start");
                    }
            foreach (GameObject g in objects) g.Send("Update");
            foreach (NavMeshAgent agent in Object.FindObjectsOfType(typeof(NavMeshAgent))) agent.Move();
            Physics.SendTriggers();
            foreach (var c in MonoBehaviour.coroutines.ToArray())
                if (!c.owner.gameObject.live || !c.routine.MoveNext()) MonoBehaviour.coroutines.Remove(c);
            GUI.labels.Clear();
            Gizmos.drawn.Clear();
            foreach (GameObject g in GameObject.Active()) {
                g.Send("OnGUI");
                g.Send("OnDrawGizmos");
            }
            GameObject.scene.RemoveAll(g => g.destroyed);
            Input.mouseButtonDown = -1;
            Input.mouseScrollDelta = new Vector2();
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Screen {
        public static int width, height;
    }

    public static class Input {
        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta;
        // The button pressed down this frame, or -1.
        public static int mouseButtonDown = -1;

        public static bool GetMouseButtonDown(int button) {
            return button == mouseButtonDown;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            System.Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing in this stub; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) {
        }
    }

    public static class GUI {
        public static List<string> labels = new List<string>();

        public static void Label(Rect position, string text) {
            labels.Add(text);
        }
    }

    public static class Gizmos {
        public static Color color;
        public static List<string> drawn = new List<string>();

        public static void DrawCube(Vector3 center, Vector3 size) {
            drawn.Add("cube at " + center + " size " + size + " " + color);
        }
    }

    public class AudioSource : Component {
        public static List<string> played = new List<string>();
        public string clip;

        public void Play() {
            played.Add(clip);
        }
    }

    public class Animator : Component {
        public string trigger;

        public void SetTrigger(string name) {
            trigger = name;
        }
    }
}
