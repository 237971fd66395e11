/*
 * Slides an object by MoveDistance when OPEN_DOORS fires, staying subscribed only while the
 * component is enabled.
 */
using System.Collections;
using UnityEngine;

public class MoveListener : MonoBehaviour {

    public Vector3 MoveDistance;
    Vector3 targetPosition;
    public float MoveSpeed = 1;

	// Use this for initialization
	void Start () {
        // The target is fixed from the position at Start, so repeated events move toward the same
        // point.
        targetPosition = this.transform.position + MoveDistance;
	}

    void OnEnable ()
    {
        if (EventManager.instance)
        {
            EventManager.instance.AddListener(EventManager.EVENTS.OPEN_DOORS, EventInvoked);
        }
    }

    void OnDisable ()
    {
        if (EventManager.instance)
        {
            EventManager.instance.RemoveListener(EventManager.EVENTS.OPEN_DOORS, EventInvoked);
        }
    }

    void EventInvoked()
    {
        StartCoroutine(EventRunning());
    }

    IEnumerator EventRunning() {
        while (Vector3.Distance(this.transform.position, targetPosition) > float.Epsilon)
        {
            // Each frame covers MoveSpeed * deltaTime of the remaining gap, about 1/60 at speed 1
            // and 60 fps, so the motion slows as it nears the target.
            this.transform.position = Vector3.Lerp(this.transform.position, targetPosition, MoveSpeed * Time.deltaTime);
            yield return null;
        }
    }
}
