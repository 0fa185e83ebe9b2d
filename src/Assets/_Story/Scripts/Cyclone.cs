/*
 * Waits a random delay between minStartTime and maxStartTime, then fires the Start trigger once on
 * each listed animator.
 */
using UnityEngine;

public class Cyclone : MonoBehaviour {

	public Animator[] anim;
	float startTime;
	public float minStartTime;
	public float maxStartTime;

	// Use this for initialization
	void Start () {
		startTime = Random.Range (minStartTime, maxStartTime);
	}
	void Update () {
		// The countdown only runs while positive, so a drawn delay of exactly zero never fires the
		// trigger.
		if (startTime > 0.0f) {
			startTime -= Time.deltaTime;
			if (startTime <= 0.0f) {
				foreach(Animator a in anim){
					a.SetTrigger ("Start");
				}
			}
		}
	}
}
