/*
 * Pans this object's x and z when the mouse nears a screen edge and zooms the main camera's
 * orthographic size with the scroll wheel. Start computes the edge margins once; each frame then
 * pans, clamps the position and clamps the zoom.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour {

    float ScreenMarginX;
    float ScreenMarginY;

    float panSpeed = 25f;
    float panMultScaleFactor = 0.5f;
	// Use this for initialization
	void Start () {
        // Width is halved with integer division before scaling, so a 1920-pixel screen gives 960 *
        // 0.15 = 144 pixels of edge margin.
        ScreenMarginX = Screen.width / 2 * 0.15f;
        ScreenMarginY = Screen.height / 2 * 0.15f;
	}
	
	// Update is called once per frame
	void Update () {
        // Pan speed grows with height: at y = 20 it is 25 + 20 * 0.5 = 35 units per second.
        float panMult = panSpeed + (this.transform.position.y * panMultScaleFactor);

        if (Input.mousePosition.x > Screen.width - ScreenMarginX) {
            transform.position += new Vector3(panMult, 0, 0) * Time.deltaTime;
        }

        if (Input.mousePosition.x < 0+ScreenMarginX)
        {
            transform.position += new Vector3(-panMult, 0, 0) * Time.deltaTime;
        }

        if (Input.mousePosition.y > Screen.height - ScreenMarginY) {
            transform.position += new Vector3(0, 0, panMult) * Time.deltaTime;
        }

        if (Input.mousePosition.y < 0 + ScreenMarginY)
        {
            transform.position += new Vector3(0, 0, -panMult) * Time.deltaTime;
        }

        // Clamping comes after all four pan steps and keeps x and z within -60 to 60.
        this.transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, -60, 60),
                                              this.transform.position.y,
                                              Mathf.Clamp(this.transform.position.z, -60, 60));

        Camera.main.orthographicSize -= Input.mouseScrollDelta.y;
        Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, 5f, 20f);
    }
}
