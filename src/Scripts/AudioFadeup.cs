/*
 * Raises the source's volume each frame at fadeUpRate per second until it reaches 1. After
 * fadeDown is called, it lowers the volume at fadeDownRate until it reaches 0.
 */
using UnityEngine;

public class AudioFadeup : MonoBehaviour {

	bool down;

	public AudioSource source;
	public float fadeUpRate = 0.1f;
	public float fadeDownRate = 0.1f;

	// Use this for initialization
	void Start () {
		down = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!down && source.volume < 1f) {
			source.volume = source.volume + (Time.deltaTime * fadeUpRate);
		}
		if (down && source.volume > 0f) {
			source.volume = source.volume - (Time.deltaTime * fadeDownRate);
		}
	}
	public void fadeDown () {
		down = true;
	}
}
