/*
 * Floating text with three timed phases. init sets the text and makes it invisible. It then fades
 * in over initTime, stays fully visible for staticTime, and fades out over disappearTime before
 * destroying its own GameObject.
 */
using UnityEngine;

public class FloatyWords : MonoBehaviour {

	public float initTime = 1.0f;
	public float staticTime = 2.0f;
	public float disappearTime = 5.0f;

	public TextMesh myMesh;

	enum FloatyStates {Init, RiseStatic, RiseDisappear};

	FloatyStates myState;

	float timer;

	public void init(string toSay) {
		myMesh.text = toSay;
		myState = FloatyStates.Init;
		timer = initTime;
		// Starting at alpha zero keeps the text hidden until the fade-in begins.
		myMesh.color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
	}

	
	// Update is called once per frame
	void Update () {
		// One shared timer is reloaded with the next phase's duration at each transition.
		timer -= Time.deltaTime;
		switch(myState){
		case FloatyStates.Init:
			if(timer < 0.0f){
				myState = FloatyStates.RiseStatic;
				timer = staticTime;

				myMesh.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			} else {
				// Fade in: with initTime 1 and 0.25 left, alpha is 1 - 0.25 = 0.75.
				myMesh.color = new Color (1.0f, 1.0f, 1.0f, (1.0f - timer/initTime));
			}
			break;
		case FloatyStates.RiseStatic:
			if(timer < 0.0f){
				myState = FloatyStates.RiseDisappear;
				timer = disappearTime;
			}
			break;
		case FloatyStates.RiseDisappear:
			if(timer < 0.0f){
				Destroy (gameObject);
			} else {
				// Fade out: alpha is the share of disappearTime left, e.g. 2.5 of 5 gives 0.5.
				myMesh.color = new Color (1.0f, 1.0f, 1.0f, timer/disappearTime);
			}
			break;
		}
	}
}
