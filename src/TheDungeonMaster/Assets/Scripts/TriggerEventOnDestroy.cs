/*
 * Fires the configured EventManager event when this object is destroyed, if a manager exists.
 */
using UnityEngine;

public class TriggerEventOnDestroy : MonoBehaviour
{
    public EventManager.EVENTS Event = EventManager.EVENTS.UNDEFINED;

    void OnDestroy()
    {
        if (EventManager.instance)
        {
            EventManager.instance.InvokeEvent(Event);
        }
    }
}
