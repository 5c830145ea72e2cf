/*
 * A walker that moves horizontally at WalkSpeed and turns back when its leading edge reaches a
 * collider in CollisionLayers. Contact respawns the player only while the walker is hidden from
 * the lens. Reveal makes it harmless and calls AddShrinker, and Hide reverses both.
 */
using UnityEngine;

public class GroundEnemy : Obstacle {
	public tk2dAnimatedSprite DarkSprite;
	public tk2dAnimatedSprite LightSprite;
	public LayerMask CollisionLayers;
	
	public int WalkSpeed;
	
	public int direction = -1;
	/// <summary>
	/// Starts false, so the walker is harmless until the lens logic first calls Hide.
	/// </summary>
	private bool _isDeadly;
	
	// Update is called once per frame
	void Update () {
		float sp = WalkSpeed * Time.deltaTime;
		
		Vector3 rayOrigin = transform.position;
		// Example: direction -1 at x 100 moving 2 units probes from 92 to 90, the leading edge's
		// sweep this frame.
		rayOrigin.x += 8 * direction;
		
		transform.position += new Vector3(sp * direction,0,0);
		
		Vector3 rayEnd = transform.position;
		rayEnd.x += 8 * direction;
		
		RaycastHit hit;
		if(Physics.Linecast(rayOrigin, rayEnd, out hit, CollisionLayers)) {
			// On a hit, the centre is set 8 units short of the hit point, then the walker turns
			// and both sprites flip.
			transform.position = hit.point - (Vector3.right * 8 * direction);
			Turn();
		}
	}
	
	void Turn() {
		direction = -direction;
		DarkSprite.transform.localScale = new Vector3(-direction, 1, 1);
		LightSprite.transform.localScale = new Vector3(-direction, 1, 1);
	}
	
	void OnTriggerEnter(Collider trigger) {
		if(_isDeadly == false) return;
		
		if (trigger.CompareTag("Player")) {
			PlayerGameplay.Instance.GetComponent<PlayerAudio>().PlayClip("Enemy");
			PlayerGameplay.Instance.Respawn();
		}
	}
	
	protected override void Reveal() {
		_isDeadly = false;
		SeeingGlass.Instance.AddShrinker(GetComponent<Obstacle>());
	}
	
	protected override void Hide() {
		_isDeadly = true;
		SeeingGlass.Instance.RemoveShrinker(GetComponent<Obstacle>());
	}
}
