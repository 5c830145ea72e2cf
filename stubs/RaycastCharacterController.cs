// Stand-in for the raycast platform controller: it walks on the Horizontal axis and jumps on Jump,
// with a plain gravity back down to the height it stood at, and raises CharacterAnimationEvent
// when its State changes. It collides with nothing.
using UnityEngine;

public enum CharacterState { NONE, IDLE, WALKING, RUNNING, SLIDING, AIRBORNE, FALLING }

public class RaycastCharacterController : MonoBehaviour {
	public delegate void CharacterControllerEventDelegate(CharacterState state, CharacterState previousState);
	public event CharacterControllerEventDelegate CharacterAnimationEvent;

	const float WalkSpeed = 100, JumpSpeed = 200, Gravity = 600;
	public CharacterState State;
	public int CurrentDirection;

	private bool _airborne;
	private float _groundY;
	private float _velocityY;

	void Update() {
		CurrentDirection = (int)Input.GetAxisRaw("Horizontal");
		Vector3 pos = transform.position;
		pos.x += CurrentDirection * WalkSpeed * Time.deltaTime;
		if(!_airborne && Input.GetButtonDown("Jump")) {
			_airborne = true;
			_groundY = pos.y;
			_velocityY = JumpSpeed;
		}
		if(_airborne) {
			_velocityY -= Gravity * Time.deltaTime;
			pos.y += _velocityY * Time.deltaTime;
			if(pos.y <= _groundY) {
				pos.y = _groundY;
				_airborne = false;
			}
		}
		transform.position = pos;

		CharacterState previous = State;
		State = _airborne ? (_velocityY > 0 ? CharacterState.AIRBORNE : CharacterState.FALLING)
			: CurrentDirection != 0 ? CharacterState.WALKING : CharacterState.IDLE;
		if(State != previous && CharacterAnimationEvent != null) CharacterAnimationEvent(State, previous);
	}
}
