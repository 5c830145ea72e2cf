/*
 * Puts the bridge on default layer 0 while revealed by the lens, and on the lens object's layer
 * while hidden.
 */
using UnityEngine;

public class Bridge : Obstacle {
	protected override void Reveal()
	{
		this.gameObject.layer = 0;
	}
	
	protected override void Hide()
	{
		this.gameObject.layer = SeeingGlass.Instance.gameObject.layer;
	}
}
