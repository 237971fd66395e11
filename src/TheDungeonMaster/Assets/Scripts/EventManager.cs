/*
 * Routes named events from senders to subscribers. Listeners register per enum value, and
 * InvokeEvent calls every listener stored for that value. The manager is looked up lazily in the
 * scene, so callers reach it only through the instance property.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class EventManager : MonoBehaviour
{

    public enum EVENTS {
        OPEN_DOORS,
        UNDEFINED
    }

    private Dictionary<string, UnityEvent> Events;
    private static EventManager eventManager;

    public static EventManager instance
    {
        get
        {
            // Unity's bool check also treats a destroyed manager as missing, so the getter finds
            // and initialises a live one again; it returns null when the scene has none.
            if (!eventManager)
            {
                eventManager = FindObjectOfType(typeof(EventManager)) as EventManager;

                if (eventManager)
                {
                    // The listener dictionary is created only here, so the methods below depend on
                    // the manager having been reached through this getter.
                    eventManager.Init();
                }
            }

            return eventManager;
        }
    }

    void Init()
    {
        Events = new Dictionary<string, UnityEvent>();
    }

    // -----------------------------------------------------------
    // ------------ Instance Class Members Go Below --------------
    // -----------------------------------------------------------
    public void AddListener(EVENTS eventName, UnityAction listener)
    {
        Debug.Log("Added " + listener + " to event listeners for " + eventName);

        UnityEvent tEvent = null;
        // Events are keyed by the enum's name, and the first listener for a name creates its
        // UnityEvent.
        if (Events.TryGetValue(eventName.ToString(), out tEvent))
        {
            tEvent.AddListener(listener);
        }
        else
        {
            tEvent = new UnityEvent();
            tEvent.AddListener(listener);
            Events.Add(eventName.ToString(), tEvent);
        }
    }

    public void RemoveListener(EVENTS eventName, UnityAction listener)
    {
        Debug.Log("Removed " + listener + " to event listeners for " + eventName);

        UnityEvent tEvent = null;
        if (Events.TryGetValue(eventName.ToString(), out tEvent))
        {
            tEvent.RemoveListener(listener);
        }
    }

    public void InvokeEvent(EVENTS eventName)
    {
        Debug.Log(eventName + " invoked");
        UnityEvent tEvent = null;
        // Invoking a name with no stored event does nothing, and so does removing from one.
        if (Events.TryGetValue(eventName.ToString(), out tEvent))
        {
            tEvent.Invoke();
        }
    }
}
