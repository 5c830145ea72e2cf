/*
 * When the mouse is pressed while a collider is inside this trigger, it plays its audio, fades to
 * black and loads scene 1 after FadeOutTime seconds.
 */
using UnityEngine;


public class ClickToBegin : MonoBehaviour {
	public float FadeOutTime;
	
	bool _hover;
	
	void OnTriggerEnter(Collider trigger) {
		_hover = true;
	}
	
	void OnTriggerExit(Collider trigger) {
		_hover = false;
	}
	
	void Update() {
		if(_hover && Input.GetMouseButtonDown(0)) {
			Click();
		}
	}
	
	void Click() {
		audio.Play();
		ScreenFader.FadeToBlack();
		Invoke("LoadNextLevel", FadeOutTime);
	}
	
	void LoadNextLevel() {
		Application.LoadLevel(1);
	}
}
