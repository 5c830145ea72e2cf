/*
 * Keeps the light and dark player sprites on the same clip and facing as the
 * RaycastCharacterController. Controller state events map to Idle, Walk or Jump. Update mirrors
 * both sprites when the controller's direction changes to a nonzero value. StopAnimations freezes
 * both sprites and facing updates; Adult changes only the light sprite.
 */
using UnityEngine;

public class PlayerAnimator: MonoBehaviour {
	public tk2dAnimatedSprite LightSprite;
	public tk2dAnimatedSprite DarkSprite;
	int facing = 0;
	bool _stop = false;
	
	void Start() {
		// The controller raises this event whenever its state changes.
		GetComponent<RaycastCharacterController>().CharacterAnimationEvent += PlayerAnimationEvent;
	}

	public void PlayerAnimationEvent(CharacterState state, CharacterState previousState) {
		switch(state) {
			case CharacterState.NONE:
			case CharacterState.IDLE:
				StartAnimation("Idle");
				break;
			case CharacterState.WALKING:
			case CharacterState.RUNNING:
			case CharacterState.SLIDING:
				StartAnimation("Walk");
				break;
			case CharacterState.AIRBORNE:
			case CharacterState.FALLING:
				StartAnimation("Jump");
				break;
			default:
				break;
		}
	}
	
	void StartAnimation(string animation) {
		// Both sprites are started together here, so checking the light one alone suffices;
		// returning early keeps a running clip from restarting.
		if(LightSprite.IsPlaying(animation)) return;
		
		LightSprite.Play(animation);
		DarkSprite.Play(animation);
	}
	
	public void StopAnimations() {
		_stop = true;
		// Starts Idle first so both sprites stop on the Idle clip, not mid-walk or mid-jump.
		StartAnimation("Idle");
		LightSprite.Stop();
		DarkSprite.Stop();
	}
	
	public void Adult() {
		LightSprite.Play("Adult");
		LightSprite.transform.localScale = new Vector3(-1, 1, 1);
		LightSprite.transform.Translate(new Vector3(0,1,0));
	}
	
	void Update() {
		if(_stop) return;
		if(facing == GetComponent<RaycastCharacterController>().CurrentDirection) return;
		facing = GetComponent<RaycastCharacterController>().CurrentDirection;
		// A zero direction is recorded but leaves the sprites facing their last way.
		if(facing == 0) return;
		LightSprite.transform.localScale = new Vector3(facing, 1, 1);
		DarkSprite.transform.localScale = new Vector3(facing, 1, 1);
	}
}
