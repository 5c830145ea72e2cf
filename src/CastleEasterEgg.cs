/*
 * Solves once when the player stays in the trigger while idle or walking. Solving plays the goal
 * sound, disables this collider, turns on the fireworks, and lowers the flag to local y -2 at 12
 * units per second.
 */
using UnityEngine;
using System.Collections;

public class CastleEasterEgg : MonoBehaviour {
	public GameObject Flag;
	public GameObject Fireworks;
	
	private bool _solved;
	
	void OnTriggerStay(Collider trigger) {
		if (trigger.CompareTag("Player")) {
			
			CharacterState state = PlayerGameplay.Instance.GetComponent<RaycastCharacterController>().State;
			
			switch(state) {
				case CharacterState.IDLE:
				case CharacterState.WALKING:
					Solve();
					return;
				default:
					return;
			}
		}
	}
	
	void Solve() {
		if(_solved) return;
		PlayerGameplay.Instance.GetComponent<PlayerAudio>().PlayClip("Goal");
		_solved = true;
		collider.enabled = false;
		StartCoroutine(SolveRoutine());	
	}
	
	IEnumerator SolveRoutine() {
		Fireworks.SetActive(true);
		// The exact test ends because MoveTowards lands exactly on -2.
		while(Flag.transform.localPosition.y !=-2) {
			Vector3 pos = Flag.transform.localPosition;
			pos.y = Mathf.MoveTowards(pos.y, -2, Time.deltaTime * 12);
			Flag.transform.localPosition = pos;
			yield return 0;
		}
	}
}
