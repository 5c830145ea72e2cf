/*
 * Plays through the AudioSource the first clip with the given name; an unknown name plays nothing.
 */
using UnityEngine;

public class PlayerAudio : MonoBehaviour {
	public AudioClip[] Clips;
	
	public void PlayClip(string clipName) {
		foreach(AudioClip clip in Clips) {
			if(clip.name == clipName) {
				audio.clip = clip;
				audio.Play();
				return;
			}
		}
	}
}
