/*
 * Draws a cube gizmo of edge Size in the chosen color at this object's position.
 */
using UnityEngine;

public class ShowGizmos : MonoBehaviour
{
    public float Size = 1;
    public Color Color = Color.red;

    void OnDrawGizmos()
    {
        Gizmos.color = Color;
        Gizmos.DrawCube(transform.position, new Vector3(Size, Size, Size));
    }
}
