/*
 * Flashes the screen with FadeColor. OnGUI draws a one-pixel texture over the full screen whose
 * alpha ramps from 0 to 1 over FlashInTime and back to 0 over FlashOutTime. Flash restarts a
 * running flash from zero, and in the editor K triggers one.
 */
using UnityEngine;
using System.Collections;

public class ScreenFlasher : Singleton<ScreenFlasher> {
	private float _alpha = 0f;
	private Texture2D _flashTex;
	
	public Color FadeColor;
	public float FlashInTime;
	public float FlashOutTime;
	private float _flashTime;
	
	// Use this for initialization
	void Awake () {
		_flashTex = new Texture2D(1, 1);
		Color flashColor = FadeColor;
		FadeColor.a = 0;
		_flashTex.SetPixel(1,1,flashColor);
		_flashTex.Apply();
	}
	
	void Start () {
	}
	
	void Update() {
		if(!Application.isEditor) return;
		if(Input.GetKeyDown(KeyCode.K)) {
			Flash ();
		}
	}
	
	void OnGUI() {
		if (_alpha > 0f) {
			Color flashColor = FadeColor;
			flashColor.a = _alpha;
			_flashTex.SetPixel(1,1, flashColor);	
			_flashTex.Apply();
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _flashTex);
		}
	}
	
	public void Flash() {
		// Stopping by name works because the routine is started by name, so a running flash
		// restarts from the beginning.
		StopCoroutine("FlashRoutine");
		StartCoroutine("FlashRoutine");
	}
	
	IEnumerator FlashRoutine() {
		_flashTime = 0.0f;
		// MoveTowards lands exactly on the total, so the exact test ends the loop; 0.1 in and 0.4
		// out lasts about 0.5 seconds.
		while(_flashTime != FlashInTime + FlashOutTime) {
			_flashTime = Mathf.MoveTowards(_flashTime,FlashInTime + FlashOutTime, Time.deltaTime);
			
			if(_flashTime < FlashInTime) {
				_alpha = Mathf.Lerp(0, 1, _flashTime / FlashInTime);
			} else if(_flashTime < FlashInTime + FlashOutTime) {
				_alpha = Mathf.Lerp(1, 0, (_flashTime - FlashInTime) / FlashOutTime);
			}
			yield return 0;
		}
		// Forces the flash fully off, since the last frame reaches the total without setting
		// alpha.
		_alpha = 0;
	}
}
