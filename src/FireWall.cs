/*
 * A fire tile that respawns the player on contact while deadly. Reveal makes it harmless and moves
 * it to the lens object's layer, while Hide restores deadliness and the layer saved in Awake.
 * Extinguish, reached by name through Invoke or SendMessage, spawns an effect, stops the
 * particles, and sets a flag that makes OnTriggerEnter ignore contact from then on, even after a
 * later Hide.
 */
using UnityEngine;

public class FireWall : Obstacle {
	public ParticleEmitter FireParticles;
	public GameObject ExtinguishFX;
	private bool _isExtinguished = false;
	private int triggerLayer;
	
	private bool _isDeadly = true;
	
	
	void Awake() {
		// Saved so Hide can restore the starting layer after Reveal changes it.
		triggerLayer = gameObject.layer;
	}
	
	void Update () {
	}
	
	protected override void Reveal() {
		_isDeadly = false;
		gameObject.layer = SeeingGlass.Instance.gameObject.layer;
	}
	
	protected override void Hide() {
		_isDeadly = true;
		gameObject.layer = triggerLayer;
	}
	
	void Extinguish() {
		GameObject.Instantiate(ExtinguishFX, transform.position + new Vector3(0,8,-8), Quaternion.identity);
		FireParticles.GetComponent<ParticleSystem>().enableEmission = false;
		_isExtinguished = true;
		_isDeadly = false;
	}
	
	void OnTriggerEnter(Collider trigger) {
		if(_isExtinguished) return;
		if(_isDeadly == false) return;
		
		if (trigger.CompareTag("Player")) {
			PlayerGameplay.Instance.GetComponent<PlayerAudio>().PlayClip("Fire");
			PlayerGameplay.Instance.Respawn();
		}
	}
}
