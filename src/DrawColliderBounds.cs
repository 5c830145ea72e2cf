/*
 * Draws editor gizmos outlining the collider when DRAW_GIZMOS is set: a wire sphere of the
 * SphereCollider radius if one exists, otherwise a wire box of the collider bounds.
 */
using UnityEngine;

public class DrawColliderBounds: MonoBehaviour {
	public bool DRAW_GIZMOS;
	public Color color = Color.black;
 	void OnDrawGizmos () {
		if(!collider) {
			Destroy(this);
			return;
		}
		if (!DRAW_GIZMOS) return;
		
		Gizmos.color = color;
		SphereCollider c = GetComponent<SphereCollider>();
		if(c!=null) {
			Gizmos.DrawWireSphere(transform.position, c.radius);
		} else {
	      Gizmos.DrawWireCube (collider.bounds.center, collider.bounds.size);
		}
  	}
}
