// A plain stand-in of the Unity engine, written from what the scripts call: events and UI text.
using System.Collections.Generic;

namespace UnityEngine.Events {

    public delegate void UnityAction();

    public class UnityEvent {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call) {
            listeners.Remove(call);
        }

        public void Invoke() {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Component {
        public string text;
    }
}
