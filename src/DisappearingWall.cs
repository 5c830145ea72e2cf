/*
 * While revealed by the lens the wall takes the lens object's layer; when hidden it goes back to
 * default layer 0.
 */
using UnityEngine;

public class DisappearingWall : Obstacle {
	
	protected override void Reveal()
	{
		this.gameObject.layer = SeeingGlass.Instance.gameObject.layer;
	}
	
	protected override void Hide()
	{
		this.gameObject.layer = 0;
	}
}
