/*
 * Draws a horizontal editor gizmo line from x -320 to 320 at y 0, at this object's depth.
 */
using UnityEngine;

public class GizmoDrawer : MonoBehaviour {
	public Color LineColor;
	
	void OnDrawGizmos() {
		Gizmos.color = LineColor;
		Vector3 a = new Vector3(-320, 0, transform.position.z);
		Vector3 b = new Vector3(320, 0, transform.position.z);
		Gizmos.DrawLine(a, b);
	}
}
