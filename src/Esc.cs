using UnityEngine;

public class Esc : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Escape does nothing in web player builds.
		if(Application.isWebPlayer) return;
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// From any level other than the first, Escape returns to level 0; on level 0 it quits.
			if(Application.loadedLevel != 0) {
				Application.LoadLevel(0);
			} else {
				Application.Quit();
			}
		}
	}
}
