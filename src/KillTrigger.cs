/*
 * A component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class KillTrigger : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
