/*
 * Plays one randomly chosen clip from clips on the assigned source.
 */
using UnityEngine;

public class SymbolSounds : MonoBehaviour {

	public AudioClip[] clips;

	public AudioSource source;

	public void playClip() {
		source.clip = clips [Random.Range(0, clips.Length)];
		source.Play ();
	}
}
