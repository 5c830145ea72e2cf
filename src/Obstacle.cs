/*
 * Base for objects that change under the seeing lens. While a collider stays in this trigger, each
 * physics step compares the x-y distance to the lens centre against the lens Radius and calls
 * Reveal or Hide. Leaving the trigger calls Hide.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {
	public int MinLensSizeForActivate;
	protected virtual void Reveal() {
		Debug.Log("No Reveal behavior on this Obstacle: " + this.name);
	}
	protected virtual void Hide() {
		Debug.Log("No Hide behavior on this Obstacle: " + this.name);
	}
	
	void OnTriggerStay() {
		float seeingRadius = SeeingGlass.Instance.Radius;
		
		
		Vector3 seeingPos = SeeingGlass.Instance.transform.position;
		Vector3 selfPos = transform.position;
		float distance = Vector2.Distance(new Vector2(selfPos.x, selfPos.y), new Vector2(seeingPos.x, seeingPos.y));
		
		if(CheckRevealConditions(distance, seeingRadius)) {
			Reveal();
		} else {
			Hide();
		}
	}
	
	void OnTriggerExit() {
		Hide();
	}
	
	bool CheckRevealConditions(float distance, float radius) {
		bool reveal = true;
		if(distance > radius) reveal = false;
		// A lens smaller than MinLensSizeForActivate hides even at distance 0; for example, Radius
		// 20 with a minimum of 30 hides.
		if(radius < MinLensSizeForActivate) reveal = false;
		return reveal;
	}
}
