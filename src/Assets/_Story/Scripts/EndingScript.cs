/*
 * Counts down pulses. When they reach zero, it plays the Complete animation and starts a timer,
 * and the application quits once that timer runs out. The remaining public methods are hooks for
 * outside callers, and some of them are empty.
 */
using UnityEngine;

public class EndingScript : MonoBehaviour {

	public Animator anim;
	public int pulses = 10;
	public float timer = 5.0f;
	bool timerOn;
	
	public void pulse(){
		pulses--;
		// Every call at or below zero triggers Complete again and restarts nothing, since timer
		// keeps counting down.
		if(pulses <= 0){
			anim.SetTrigger("Complete");
			timerOn = true;
		}
	}
	
	public void setCameraToOff(){
		anim.enabled = false;
	}
	
	// Use this for initialization
	void Start () {
		timerOn = false;
	}
	// Update is called once per frame
	void Update () {
		if(timerOn){
			timer -= Time.deltaTime;
			if(timer < 0.0f){
				Debug.Log("ENDGAME");
				Application.Quit();
			}
		}
	}

	public void entryPluse(){
		MasterAudio.FireCustomEvent ("End", transform.position);
	}
	public void visionAnimPulseStart() {
	}
	public void exitPulse() {
	}
}
