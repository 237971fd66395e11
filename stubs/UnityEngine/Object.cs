// A plain stand-in of the Unity engine, written from what the scripts call: objects, components, the scene and
// the messages sent to behaviours by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : (object)a == b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        /// <summary>
        /// Marks the object destroyed at once and does nothing for a component; Unity destroys
        /// components too, and delays the destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject go = obj as GameObject;
            if (!go) return;
            go.Send("OnDisable");
            go.Send("OnDestroy");
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).keep = true;
        }

        // Copies the object with its components; a field that pointed at the original or one of its components points at the copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject o = (GameObject)original;
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject clone = (GameObject)o.MemberwiseClone();
            copies[o] = clone;
            clone.components = o.components.Select(c => (Component)(copies[c] = c.MemberwiseClone())).ToList();
            foreach (Component c in clone.components)
                for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        object value = f.GetValue(c);
                        if (value != null && copies.TryGetValue(value, out object copy)) f.SetValue(c, copy);
                    }
            clone.transform = (Transform)copies[o.transform];
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.inScene = true;
            GameObject.scene.Add(clone);
            clone.Send("Awake");
            clone.Send("OnEnable");
            return clone;
        }

        public static Object[] FindObjectsOfType(System.Type type) {
            return GameObject.Active().SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
        }

        public static Object FindObjectOfType(System.Type type) {
            return FindObjectsOfType(type).FirstOrDefault();
        }
    }

    public sealed class GameObject : Object {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool inScene, keep;
        public string tag = "Untagged";
        public Transform transform;

        // A prefab is made with inScene false: it gets no messages and is not found.
        public GameObject(string name, bool inScene = true) {
            this.name = name;
            this.inScene = inScene;
            transform = AddComponent<Transform>();
            if (inScene) scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        internal bool live { get { return inScene && activeSelf && !destroyed; } }

        /// <summary>
        /// Only sets the flag in this stub; Unity also sends OnEnable or OnDisable to the object's
        /// behaviours when it changes.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && live) {
                b.Call("Awake");
                b.Call("OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Active().Where(g => g.tag == tag).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        internal static GameObject[] Active() {
            return scene.Where(g => g.live).ToArray();
        }

        internal void Send(string message, params object[] args) {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                if (live) b.Call(message, args);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public enum Space { Self }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Rotate(Vector3 axis, float angle, Space relativeTo) {
            float length = Vector3.Distance(axis, Vector3.zero), half = angle * System.MathF.PI / 360, s = System.MathF.Sin(half) / length;
            rotation = rotation * new Quaternion(axis.x * s, axis.y * s, axis.z * s, System.MathF.Cos(half));
        }
    }

    public class MonoBehaviour : Component {
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal bool started;

        // Steps once at once, then once a frame while it yields.
        public void StartCoroutine(IEnumerator routine) {
            // Whatever the routine yields, it resumes one frame later in this stub; Unity honours
            // yield instructions such as WaitForSeconds.
            if (routine.MoveNext()) coroutines.Add((this, routine));
        }

        internal void Call(string message, params object[] args) {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
