/*
 * Fires the Glitch trigger on this object's Animator at random intervals, drawing a new delay
 * between the min and max after every firing.
 */
using UnityEngine;

public class GlitchSymbol : MonoBehaviour {

	public float minTimeBetweenGlitches;
	public float maxTimeBetweenGlitches;

	Animator anim;

	float timer;

	// Use this for initialization
	void Start () {
		timer = Random.Range (minTimeBetweenGlitches, maxTimeBetweenGlitches);
		// The Animator is taken from this same GameObject in Start, before any Update uses it.
		anim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer < 0.0f) {
			anim.SetTrigger("Glitch");
			timer = Random.Range (minTimeBetweenGlitches, maxTimeBetweenGlitches);
		}
	}
}
