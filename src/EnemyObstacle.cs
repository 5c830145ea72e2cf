/*
 * Respawns the player on contact only while hidden from the lens. Reveal makes it harmless and
 * calls AddShrinker, and Hide reverses both.
 */
using UnityEngine;

public class EnemyObstacle : Obstacle {

	/// <summary>
	/// Starts harmless until the lens logic first calls Hide.
	/// </summary>
	private bool isDeadly = false;
	
	void OnTriggerEnter(Collider trigger) {
		if(!isDeadly) return;
		
		if (trigger.CompareTag("Player")) {
			PlayerGameplay.Instance.Respawn();
		}
	}
	
	protected override void Reveal()
	{
		isDeadly = false;
		SeeingGlass.Instance.AddShrinker(GetComponent<Obstacle>());
	}
	
	protected override void Hide()
	{
		isDeadly = true;
		SeeingGlass.Instance.RemoveShrinker(GetComponent<Obstacle>());
	}
}
