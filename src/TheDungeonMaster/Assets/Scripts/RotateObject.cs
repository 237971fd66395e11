using UnityEngine;

public class RotateObject : MonoBehaviour {

    public Vector3 RotationAxis = Vector3.zero;
    public float RotationSpeed = 5;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns RotationSpeed degrees every frame about the local axis, with no deltaTime scaling.
        this.transform.Rotate(RotationAxis, RotationSpeed, Space.Self);
	}
}
