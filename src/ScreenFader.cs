/*
 * Draws a full-screen fade in OnGUI, using a one-pixel texture whose alpha is the fade value. The
 * static FadeToBlack and FadeFromBlack run coroutines on the single scene instance. Each coroutine
 * takes a new id from lastFade and runs only while that id is the latest, so a newer fade stops an
 * older one. Each scene starts with a fade in; in the editor, F fades out and Shift+F fades in.
 */
using UnityEngine;
using System.Collections;

public class ScreenFader : Singleton<ScreenFader> {
	private float fade = 0f;
	private Texture2D blackFader;
	// The latest fade's number: an older fade stops when a newer one starts.
	private int lastFade;
	
	public Color FadeColor;
	public float T_FADE_IN;
	public float T_FADE_OUT;
	
	// Use this for initialization
	void Awake () {
		blackFader = new Texture2D(1, 1);
		blackFader.SetPixel(1,1,Color.clear);
		blackFader.Apply();
	}
	
	void Start () {
		FadeFromBlack();
	}
	
	void Update() {
		if(!Application.isEditor) return;
		if(Input.GetKeyDown(KeyCode.F)) {
			if(!Input.GetKey(KeyCode.LeftShift)) {
				FadeToBlack();
			} else {
				FadeFromBlack();
			}			
		}
	}
	
	void OnGUI() {
		// Nothing is drawn at fade 0, the resting state after a fade in.
		if (fade > 0f) {
			blackFader.SetPixel(1,1, new Color(0,0,0,fade));
			blackFader.Apply();
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackFader);
		}
	}
	
	public static void FadeToBlack() {
		Singleton<ScreenFader>.Instance.StartCoroutine(Singleton<ScreenFader>.Instance.FadeToBlackRoutine(Singleton<ScreenFader>.Instance.T_FADE_OUT));	
	}
	
	public static void FadeToBlack(float time) {
		Singleton<ScreenFader>.Instance.StartCoroutine(Singleton<ScreenFader>.Instance.FadeToBlackRoutine(time));	
	}
	
	public IEnumerator FadeToBlackRoutine(float time) {
        fade = 0f;
        // The older coroutine sees the id mismatch on its next frame and exits, leaving fade to
        // the new run.
        int id = ++lastFade;
        while (fade != 1f && id == lastFade) {
            // The step is time-scaled, so time 2 reaches full black in 2 seconds; MoveTowards
            // lands exactly on 1, ending the loop.
            fade = Mathf.MoveTowards(fade, 1, Time.deltaTime / time);
            yield return 0;
        }
	}
	
	
	public static void FadeFromBlack()
	{
		Singleton<ScreenFader>.Instance.StartCoroutine(Singleton<ScreenFader>.Instance.FadeFromBlackRoutine(Singleton<ScreenFader>.Instance.T_FADE_IN));
	}
	
	public static void FadeFromBlack(float time)
	{
		Singleton<ScreenFader>.Instance.StartCoroutine(Singleton<ScreenFader>.Instance.FadeFromBlackRoutine(time));
	}
	
	public IEnumerator FadeFromBlackRoutine(float time)
	{
        // Starts from opaque even if the screen was only partly faded.
        fade = 1f;
        int id = ++lastFade;
        while (fade != 0f && id == lastFade) {
            fade = Mathf.MoveTowards(fade, 0f, Time.deltaTime / time);
            yield return 0;
        }
	}
}
