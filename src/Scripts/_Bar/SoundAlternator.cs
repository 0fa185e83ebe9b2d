using UnityEngine;

public class SoundAlternator : MonoBehaviour {

	public AudioSource[] sources;
	int index;

	// Plays the sources in turn, round again after the last.
	public void pushPlayOne () {
		sources [index].Play ();
		index = (index + 1) % sources.Length;
	}
}
