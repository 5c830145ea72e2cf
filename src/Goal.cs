/*
 * When the player enters, the goal sound plays. If another scene follows in the build order, the
 * screen also fades to black and that scene loads after FadeOutTime seconds; on the last scene
 * only the sound plays.
 */
using UnityEngine;

public class Goal : MonoBehaviour {
	public float FadeOutTime;
	void OnTriggerEnter(Collider trigger) {
		if (trigger.CompareTag("Player")) {
			PlayerGameplay.Instance.GetComponent<PlayerAudio>().PlayClip("Goal");
			
			int nextLevel = Application.loadedLevel + 1;
			
			if(nextLevel < Application.levelCount) {
				ScreenFader.FadeToBlack(FadeOutTime);	
				Invoke("LoadNextLevel", FadeOutTime);
			}
			
			
		}
	}
	
	void LoadNextLevel() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
