/*
 * Plays the beats source; setPost then stops it and starts the post source.
 */
using UnityEngine;

public class RapBeatsManager : MonoBehaviour {

	public AudioSource beats;
	public AudioSource post;

	public void activateBeatzzzz()
	{
		beats.Play();
	}

	public void setPost()
	{
		beats.Stop();
		post.Play();
	}
}
