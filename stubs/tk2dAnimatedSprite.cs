// Stand-in for 2D Toolkit's animated sprite: it remembers the clip it was told to play and whether
// it plays; nothing is drawn.
using UnityEngine;

public class tk2dAnimatedSprite : MonoBehaviour {
	string _clip;
	bool _playing;

	public void Play(string clip) {
		_clip = clip;
		_playing = true;
	}

	public void Stop() => _playing = false;
	public bool IsPlaying(string clip) => _playing && _clip == clip;
}
