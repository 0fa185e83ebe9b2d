/*
 * Opens the door's animator on Activate and closes it when the timer runs out. Each activation
 * resets the countdown to timerLength, so repeated activations keep the door open.
 */
using UnityEngine;

public class Door : drameRix.Operation
{
    float timer;
    public float timerLength = 7f;
    public Animator anim;

    bool doorIsOpen;

	// Use this for initialization
	void Start () {
	    doorIsOpen = false;
    }

    void Update () {
        if (doorIsOpen)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                doorIsOpen = false;
                anim.SetBool("Open", doorIsOpen);
            }
        }
    }

    public override void Activate()
    {
        addToTimer();
    }

    public void addToTimer()
    {
        doorIsOpen = true;
        anim.SetBool("Open", doorIsOpen);
        timer = timerLength;
    }
}
