/*
 * A flying enemy that patrols horizontally at its spawn height, chases the player inside
 * AggroRadius, and respawns the player on contact while deadly. Each frame Update picks one
 * movement mode. It seeks while chasing, patrols while enraged, and otherwise recharges by flying
 * at RechargeAlitude until a timer re-enrages it. The lens calls Reveal and Hide through Obstacle,
 * which clear or restore deadliness. While not deadly, the seek step runs in reverse so the bat
 * flees. Sprite facing follows the bat's actual horizontal movement.
 */
using UnityEngine;

public class Bat : Obstacle {
	public tk2dAnimatedSprite DarkSprite;
	public tk2dAnimatedSprite LightSprite_Red;
	public tk2dAnimatedSprite LightSprite_Blue;
	public ParticleEmitter FireEmitter;
	public GameObject ExtinguishFX;
	public LayerMask CollisionLayers;

	/// <summary>
	/// Distance that starts a chase; AbandonRadius is the distance beyond which an ongoing,
	/// non-fleeing chase stops.
	/// </summary>
	public int AggroRadius;
	public int AbandonRadius;
	public int FlySpeedRegular;
	public int FlySpeedEnraged;
	
	public int PatrolAltitude;
	public int RechargeAlitude;
	/// <summary>
	/// Seconds counted in recharge mode, starting from the extinguish, before the bat re-enrages;
	/// arriving at RechargeAlitude is not required.
	/// </summary>
	public int RechargeTime;
	
	private PlayerGameplay _player;
	private bool _enraged;
	private bool _seeking;
	private bool _fleeing;
	private bool _isDeadly = true;
	/// <summary>
	/// -1 moves left, +1 moves right, so patrols start leftwards.
	/// </summary>
	private int _patrolDirection = -1;
	private int _spriteDirection = -1;
	private float lastX;
	
	private float _rechargeTime;
	
	void Awake() {
		_player = GameObject.Find("Player").GetComponent<PlayerGameplay>();
		// _enraged starts false, so the guard in SetEnraged passes and the fire and red light turn
		// on at spawn.
		SetEnraged(true);
		
		// Replaces any inspector value with the spawn height, rounded to whole units.
		PatrolAltitude = Mathf.RoundToInt(transform.position.y);
	}
	
	void Update() {
		if(_seeking == false && _enraged && _isDeadly) {
			_seeking = Vector3.Distance(transform.position, _player.transform.position) < AggroRadius;
		} else if(_fleeing == false && _enraged && _isDeadly) {
			// Once seeking and not fleeing, the chase goes on only while the player is inside
			// AbandonRadius.
			_seeking = Vector3.Distance(transform.position, _player.transform.position) < AbandonRadius;
		}
		
		if(_seeking && _enraged) {
			_seeking = _player.CheckOutOfSpawnZone();
		}
		
		// Taken before moving so SetSpritesFacing compares the positions before and after this
		// frame's step.
		lastX = transform.position.x;
		
		if(_seeking) {
			UpdateSeek();
		} else if(_enraged) {
			UpdatePatrol();
		} else {
			UpdateRecharge();
		}
		
		float newX = transform.position.x;
		SetSpritesFacing(lastX, newX);
		lastX = newX;
	}
	
	void UpdatePatrol() {
		float sp = GetSpeed() * Time.deltaTime;
		Vector3 rayOrigin = transform.position;
		RaycastHit hit;
		
		// The probe reaches 8 units past this frame's step. Example: moving left with sp 1.2
		// probes 9.2 units; a wall 5 units away is hit, the bat is set 8 units right of the hit
		// point, turns, and then moves 1.2 right.
		if(Physics.Linecast(rayOrigin, rayOrigin + (Vector3.right * _patrolDirection * ((sp) + 8)), out hit, CollisionLayers)) {
			transform.position = hit.point - (Vector3.right * 8 * _patrolDirection);
			Turn();
		}
		
		transform.Translate(new Vector3(sp * _patrolDirection, 0, 0));
		
		Vector3 pos = transform.position;
		if(pos.y != PatrolAltitude) {
			// Returns to patrol height at 60% of the current speed; MoveTowards never overshoots
			// the target.
			pos.y = Mathf.MoveTowards(pos.y, PatrolAltitude, Time.deltaTime * GetSpeed() * 0.6f);
			transform.position = pos;
		}
	}
	
	void UpdateSeek() {
		Vector3 seekDist = ((_player.transform.position - transform.position).normalized * Time.deltaTime * GetSpeed());
		// When not deadly the step is negated, so the bat moves directly away from the player and
		// is marked as fleeing.
		int mult = _isDeadly ? 1 : -1;
		_fleeing = !_isDeadly;
		// sign is the direction of the horizontal travel after mult is applied, so the wall probe
		// points where the bat will actually go.
		int sign = seekDist.x * mult > 0 ? 1 : -1;
		
		Debug.DrawLine(transform.position, transform.position + (Vector3.right * sign * (8 + Mathf.Abs(seekDist.x))));
		
		RaycastHit hit;
		if(Physics.Linecast(transform.position, transform.position + (Vector3.right * sign * (8 + Mathf.Abs(seekDist.x))), out hit, CollisionLayers)) {
			transform.position = hit.point - (Vector3.right * 8 * sign);
			// A wall hit cancels only the horizontal part; the vertical part of the step still
			// applies.
			seekDist.x = 0;
		}
		
		transform.Translate(seekDist * mult);
	}
	
	void UpdateRecharge() {
		float sp = GetSpeed() * Time.deltaTime;
		Vector3 rayOrigin = transform.position;
		// The probe sweeps from 8 units ahead of the old position to 8 units ahead of the new one,
		// covering the leading edge's path this frame.
		rayOrigin.x += 8 * _patrolDirection;
		
		transform.Translate(new Vector3(sp * _patrolDirection, 0, 0));
		
		Vector3 rayEnd = transform.position;
		rayEnd.x += 8 * _patrolDirection;
		
		RaycastHit hit;
		if(Physics.Linecast(rayOrigin, rayEnd, out hit, CollisionLayers)) {
			transform.position = hit.point - (Vector3.right * 8 * _patrolDirection);
			Turn();
		}
		
		Vector3 pos = transform.position;
		if(pos.y != RechargeAlitude) {
			pos.y = Mathf.MoveTowards(pos.y, RechargeAlitude, Time.deltaTime * GetSpeed());
			transform.position = pos;
		}
		
		// MoveTowards clamps at RechargeTime, so the equality test is reached. With RechargeTime
		// 5, Recharge fires 5 seconds after the extinguish.
		_rechargeTime = Mathf.MoveTowards(_rechargeTime, RechargeTime, Time.deltaTime);
		if(_rechargeTime == RechargeTime) {
			Recharge();
		}
	}
	
	void Turn() {
		_patrolDirection = -_patrolDirection;
		DarkSprite.transform.localScale = new Vector3(-_patrolDirection, 1, 1);
	}
	
	int GetSpeed() {
		return _enraged ? FlySpeedEnraged : FlySpeedRegular;
	}
	
	public void Extinguish() {
		SetEnraged(false);
	}
	
	public void Recharge() {
		SetEnraged(true);
	}
	
	void SetEnraged(bool enraged) {
		// Repeated calls are no-ops, so ExtinguishFX spawns once per change to calm.
		if(_enraged == enraged) return;
		_enraged = enraged;
		// Clearing seeking makes the bat pass a fresh aggro check before chasing again.
		_seeking = false;
		FireEmitter.emit = enraged;
		LightSprite_Red.renderer.enabled = enraged;
		LightSprite_Blue.renderer.enabled = !enraged;
		
		if(!enraged) {
			_rechargeTime = 0f;
			GameObject.Instantiate(ExtinguishFX, FireEmitter.transform.position, Quaternion.identity);
		}
	}
	
	void SetSpritesFacing(float lastX, float newX) {
		int prevSprite = _spriteDirection;
		// Moving right gives -1; moving left or not moving gives +1. Scales are rewritten only
		// when this value changes.
		_spriteDirection = lastX < newX ? -1 : 1;
		if(prevSprite != _spriteDirection) {
			DarkSprite.transform.localScale = new Vector3(_spriteDirection, 1, 1);
			LightSprite_Blue.transform.localScale = new Vector3(_spriteDirection, 1, 1);
			LightSprite_Red.transform.localScale = new Vector3(_spriteDirection, 1, 1);
		}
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
