/*
 * Runs the ending sequence. While the heart animator is in its idle state, each key press makes it
 * pulse, up to three times. The first two presses play the beat sound; the third locks the heart,
 * starts this object's animator and plays the start sound. doClose fades the UI to white, triggers
 * every beam found under beamHolders, and starts a five-second countdown after which the
 * application quits.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ending01 : MonoBehaviour {
    static int idleState = Animator.StringToHash("Base Layer.HeartIdle");
    public Animator heart;
    int heartBeatIndex;
    Animator mainAnim;

    public Animator UIFade;

    public Transform[] beamHolders;

    List<Animator> beams;

    float waitTime;

    public AudioSource beat, start;

    void Start () {
        mainAnim = gameObject.GetComponent<Animator>();

	    heartBeatIndex = 0;
        beams = new List<Animator>();
        foreach (Transform t in beamHolders) {
            foreach (Transform c in t) {
                beams.Add(c.GetComponent<Animator>());
            }
        }

        // A negative value keeps the quit countdown in Update idle until doClose sets it.
        waitTime = -100;
    }
	
	void Update () {
	    if (Input.anyKeyDown && heartBeatIndex < 3) {
            if (heart.GetCurrentAnimatorStateInfo(0).nameHash == idleState) {
                heartBeatIndex++;
                heart.SetTrigger("Pulse");
                if (heartBeatIndex == 3) {
                    heart.SetBool("Lock", true);
                    mainAnim.SetTrigger("Start");
                    start.Play();
                }
                else {
                    beat.Play();
                }
            }
        }
        if (waitTime > 0) {
            waitTime -= Time.deltaTime;
            if (waitTime <= 0) {
                print("Quit");
                Application.Quit();
            }
        }
	}

    public void doClose() {
        UIFade.SetTrigger("FadeToWhite");
        foreach (Animator a in beams) {
            a.SetTrigger("Go");
        }
        waitTime = 5;
    }
}
