/*
 * Runs one choice round. beginSelection takes bubbles from the pool, numbers them from 1 and
 * places each in the matching slot. It also sets a glitch delay that shrinks from round to round.
 * While the round runs, Update turns one random bubble into a glitch when the delay expires,
 * tracks the bubble under the mouse by raycast, and accepts a click or a number key. makeSelection
 * ends the round, tells GameController about glitch picks, saves the reply and returns the
 * bubbles. GameController polls queryIsInSelectionMode to start the next round.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionController : MonoBehaviour {


	public Transform cam;
	
	int selectionLayerMask;

	SelectionBubble lastLookedAtBubble;

	List<GameObject> activeSelectionBubbles;
	public GameController gc;

	bool makingSelection;

	public Transform[] slots;

	public SelectionBubblePool pool;

	public GlitchFlash glitchFlash;

	float glitchTimer;

	public float minTimeToGlitch;
	public float maxTimeToGlitch;
	bool hasGlitched;

	public SymbolSounds symbolSounds;

	/// <summary>
	/// Scales each round's glitch delay and drops 0.1 per round, clamped at minGlitchWeight, e.g.
	/// 1.2, 1.1, 1.0 … 0.3.
	/// </summary>
	float glitchWeight = 1.2f;
	float minGlitchWeight = 0.3f;
	public float distanceToRaycast = 10.0f;

	// Use this for initialization
	void Start () {
		// Only colliders on layer 9 are hit by the bubble raycast.
		selectionLayerMask = 1 << 9;
		makingSelection = false;
		activeSelectionBubbles = new List<GameObject> ();
	}

	// Update is called once per frame
	void Update () {
		if (makingSelection) {
			glitchTimer -= Time.deltaTime;
			// hasGlitched limits each round to one glitch bubble.
			if(glitchTimer < 0.0f && !hasGlitched){
				hasGlitched = true;
				activeSelectionBubbles[Random.Range(0, activeSelectionBubbles.Count)].GetComponent<SelectionBubble>().setToGlitch();
			}
			RaycastHit hit;
			Ray ray = cam.GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, distanceToRaycast, selectionLayerMask)) {
				// The highlight changes only when a different object is hit, and the previous
				// bubble is cleared first.
				if(lastLookedAtBubble == null || hit.collider.gameObject != lastLookedAtBubble.gameObject){
					if(lastLookedAtBubble != null) lastLookedAtBubble.setBeingLookedAt(false);
					lastLookedAtBubble = hit.collider.GetComponent<SelectionBubble>();
					lastLookedAtBubble.setBeingLookedAt(true);
				}
				// Releasing the left button picks whichever bubble is currently hovered.
				if(Input.GetMouseButtonUp(0)){
					makeSelection(lastLookedAtBubble);
					lastLookedAtBubble = null;
				}
			} else {
				if(lastLookedAtBubble != null) {
					lastLookedAtBubble.setBeingLookedAt(false);
					lastLookedAtBubble = null;
				}
			}
			// Keys 1 to 5 on the top row or keypad pick the bubble with that hotkey. The method
			// returns at once because makeSelection empties activeSelectionBubbles while this loop
			// is running.
			if(Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1)) {
				foreach(GameObject objectToCheck in activeSelectionBubbles){
					SelectionBubble bubbleToCheck = objectToCheck.GetComponent<SelectionBubble>();
					if(bubbleToCheck.getHotKey() == 1){
						makeSelection(bubbleToCheck);
						lastLookedAtBubble = null;
						return;
					}
				}
			}
			if(Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2)) {
				foreach(GameObject objectToCheck in activeSelectionBubbles){
					SelectionBubble bubbleToCheck = objectToCheck.GetComponent<SelectionBubble>();
					if(bubbleToCheck.getHotKey() == 2){
						makeSelection(bubbleToCheck);
						lastLookedAtBubble = null;
						return;
					}
				}
			}
			if(Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3)) {
				foreach(GameObject objectToCheck in activeSelectionBubbles){
					SelectionBubble bubbleToCheck = objectToCheck.GetComponent<SelectionBubble>();
					if(bubbleToCheck.getHotKey() == 3){
						makeSelection(bubbleToCheck);
						lastLookedAtBubble = null;
						return;
					}
				}
			}
			if(Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4)) {
				foreach(GameObject objectToCheck in activeSelectionBubbles){
					SelectionBubble bubbleToCheck = objectToCheck.GetComponent<SelectionBubble>();
					if(bubbleToCheck.getHotKey() == 4){
						makeSelection(bubbleToCheck);
						lastLookedAtBubble = null;
						return;
					}
				}
			}
			if(Input.GetKeyDown(KeyCode.Alpha5) || Input.GetKeyDown(KeyCode.Keypad5)) {
				foreach(GameObject objectToCheck in activeSelectionBubbles){
					SelectionBubble bubbleToCheck = objectToCheck.GetComponent<SelectionBubble>();
					if(bubbleToCheck.getHotKey() == 5){
						makeSelection(bubbleToCheck);
						lastLookedAtBubble = null;
						return;
					}
				}
			}
		}
	}

	public bool queryIsInSelectionMode(){
		return makingSelection;
	}

	void makeSelection(SelectionBubble choice) {
		makingSelection = false;
		// A glitch pick flashes, counts toward the ending and plays a symbol sound; its reply is
		// still saved below.
		if (choice.getGlitch ()) {
			glitchFlash.glitch();
			gc.decrementEndingCounter();
			symbolSounds.playClip();
		}
		gc.addToSavedAnswers (choice.getAnswer ());
		returnAllBubblesToPool ();
	}
	
	public void returnAllBubblesToPool() {
		// Walking backwards keeps RemoveAt from shifting entries not yet visited.
		for (int i = activeSelectionBubbles.Count - 1; i >= 0; i--) {
			GameObject toReturn = activeSelectionBubbles [i];
			activeSelectionBubbles.RemoveAt (i);
			pool.returnToPool (toReturn);
		}
	}

	public void beginSelection(List<SelectionChoiceData> choices) {
		makingSelection = true;
		glitchFlash.reset ();
		// E.g. min 5, max 10 and weight 1.2 give a delay of 6 to 12 seconds.
		glitchTimer = Random.Range (minTimeToGlitch, maxTimeToGlitch) * glitchWeight;
		if(glitchWeight > minGlitchWeight) {
			glitchWeight = Mathf.Clamp(glitchWeight - 0.1f, minGlitchWeight, glitchWeight);
		}
		hasGlitched = false;
		// callValue is overwritten with index + 1 on the caller's data, so the first choice always
		// gets hotkey 1 and slots[0].
		for (int i = choices.Count - 1; i >= 0; i--) {
			GameObject toSpawn = pool.getSelectionBubble();
			SelectionBubble bubbleToUse = toSpawn.GetComponent<SelectionBubble>();
			choices[i].callValue = i+1;
			bubbleToUse.init(choices[i]);
			activeSelectionBubbles.Add (toSpawn);

			// Hotkeys 1 to 5 map to slots[0] to slots[4]; any other value leaves the bubble
			// unplaced and only logs.
			switch(choices[i].callValue){
			case 1:
				toSpawn.transform.parent = slots [0];
				toSpawn.transform.localPosition = Vector3.zero;
				// Aligning after the move makes the bubble face the camera from its slot.
				bubbleToUse.align ();
				break;
			case 2:
				toSpawn.transform.parent = slots [1];
				toSpawn.transform.localPosition = Vector3.zero;
				bubbleToUse.align ();
				break;
			case 3:
				toSpawn.transform.parent = slots [2];
				toSpawn.transform.localPosition = Vector3.zero;
				bubbleToUse.align ();
				break;
			case 4:
				toSpawn.transform.parent = slots [3];
				toSpawn.transform.localPosition = Vector3.zero;
				bubbleToUse.align ();
				break;
			case 5:
				toSpawn.transform.parent = slots [4];
				toSpawn.transform.localPosition = Vector3.zero;
				bubbleToUse.align ();
				break;
			default:
				Debug.Log("Something bad happened");
				break;
			}
		}
	}
}
