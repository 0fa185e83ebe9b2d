/*
 * Prepares and times the vision. setup resets the blinkers and blocker animation, clears each
 * receiver, spawns a fresh random object in each, and collects those objects' choice data into
 * myData. startVision turns on the vision camera and mouse look and starts a visionTimer
 * countdown. When it expires, the Complete trigger and VisionEnd event fire and isVisionEnabled
 * turns false, which GameController polls. pulse and pulseOff set the blinkers; the other public
 * hooks fire audio events or do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class VisionManager : MonoBehaviour {

	public VisionReciever[] visionSpawners;

	public Animator blockerAnim;

	public Camera visionCam;

	public float visionTimer;

	float timer;

	bool visionActive;

	public MouseLook mouse;

	public GameObject[] blinkers;

	public List<SelectionChoiceData> myData;

	// Update is called once per frame
	void Update () {
		if (visionActive) {
			timer -= Time.deltaTime;
			if(timer < 0.0f) {
				completeVision();
				// Clearing the flag after completing keeps completeVision to one call per vision.
				visionActive = false;
			}
		}
	}

	public void pulse(){
		foreach(GameObject blinker in blinkers) {
			// Integer Range(0, 2) yields 0 or 1, so each blinker is on with even odds.
			if(Random.Range(0,2) == 0){
				blinker.SetActive(true);
			} else {
				blinker.SetActive(false);
			}
		}
	}

	public void pulseOff(){
		foreach(GameObject blinker in blinkers) {
			blinker.SetActive(false);
		}
	}

	/// <summary>
	/// Order matters: receivers are wiped before spawning, and data is gathered only after the new
	/// objects exist.
	/// </summary>
	public void setup(){
		resetAnim ();
		resetVisionSpanwners ();
		spawnNewSet ();
		aquireData ();
	}

	void aquireData (){
		myData = new List<SelectionChoiceData> ();
		foreach (VisionReciever reciever in visionSpawners) {
			// Destroy takes effect at frame end, so the wiped children are still present; the new
			// spawn is the last child.
			VisionObject temp = reciever.transform.GetChild (reciever.transform.childCount - 1).GetComponent<VisionObject>();
			foreach(SelectionChoiceData data in temp.myData) {
				myData.Add(data);
			}
		}
	}
	
	void resetVisionSpanwners() {
		foreach(VisionReciever reciever in visionSpawners){
			reciever.wipe();
		}
	}
	
	void spawnNewSet() {
		foreach (VisionReciever reciever in visionSpawners) {
			reciever.spawn();
		}
	}

	public void startVision () {
		timer = visionTimer;
		visionActive = true;
		blockerAnim.SetTrigger ("Start");
		visionCam.enabled = true;
		mouse.enabled = true;
		pulseOff ();
	}

	void resetAnim(){

		foreach (GameObject blinker in blinkers) {
			blinker.SetActive(true);
		}
		blockerAnim.SetTrigger ("Reset");
		// Resets the parent's rotation so each vision starts from the same heading.
		transform.parent.localEulerAngles = Vector3.zero;
	}

	void completeVision(){
		blockerAnim.SetTrigger ("Complete");
		MasterAudio.FireCustomEvent ("VisionEnd", transform.position);
	}

	public void setCameraToOff(){
		visionCam.enabled = false;
		mouse.enabled = false;
	}
	public bool isVisionEnabled() {
		return visionActive;
	}
	public void visionAnimPulseStart() {
		MasterAudio.FireCustomEvent ("VisionStart", transform.position);
	}
	public void entryPluse() {
	}
	public void exitPulse() {
	}
}
