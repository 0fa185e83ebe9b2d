/*
 * Drives one round of play. It waits for the Start button, queues three welcome lines on the word
 * spawner, and after a delay triggers the Vision animation; an outside call to setVisionState then
 * enters Vision. There VisionManager runs, and the choice data it collected is shuffled into a
 * queue. Answer runs three selection rounds through SelectionController, spawns the saved replies,
 * and after endTimer returns to waiting for Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	public SelectionController selectionController;
	public WordSpawner wordsSpawn;

	/// <summary>
	/// Filled by doneVision and padded to at least 12 entries; each answer round dequeues 2 to 4 of
	/// them.
	/// </summary>
	Queue<SelectionChoiceData> choiceQueue;
	
	public float waitPreWordsTimer;
	public float waitPostWordsTimer;

	enum GameStates {InitialWait, Welcome, Vision, Answer, Done};

	GameStates myState;

	public Animator anim;
	public Animator blocker;
	public MouseLook mouseController;

	int answersIndex;
	List<string> storedAnswers;

	public VisionManager vision;
	bool visionStarted;

	public float tempTimer = 2.0f;

	public int endingCounter = 3;

	float endTimer;

	// Use this for initialization
	void Start () {
		myState = GameStates.InitialWait;
	}
	
	// Update is called once per frame
	void Update () {

		switch (myState) {
		case GameStates.InitialWait:
			if(Input.GetButtonDown("Start")){
				beginInit ();
			}
			break;
		case GameStates.Welcome:
			// Set to 2 by beginInit. The first frame it goes negative queues the welcome lines
			// once, and from then on the post-words countdown runs instead.
			if(waitPreWordsTimer >= 0.0f){
				waitPreWordsTimer -= Time.deltaTime;
				if(waitPreWordsTimer < 0){
					wordsSpawn.addWordsToStack(oracleNames[Random.Range(0, oracleNames.Length)]+" at Analara...");
					wordsSpawn.addWordsToStack(lineTwo[Random.Range(0, lineTwo.Length)]);
					wordsSpawn.addWordsToStack("Tell me of my fate...");
				}
			} else {
				waitPostWordsTimer -= Time.deltaTime;
				// The first firing disables mouse look, so this check makes the trigger and sound
				// happen only once.
				if(waitPostWordsTimer < 0.0f && mouseController.enabled){
					mouseController.enabled = false;
					anim.SetTrigger("Vision");
					MasterAudio.FireCustomEvent("CampFireDown", transform.position);
				}
			}
			break;

		case GameStates.Vision:
			if(!visionStarted) {
				vision.startVision();
				visionStarted = true;
			}
			// VisionManager clears its flag when its own timer expires; its collected data then
			// moves to doneVision.
			if(!vision.isVisionEnabled()){
				doneVision(vision.myData);
			}
			break;

		case GameStates.Answer:
			if(!mouseController.enabled){
				mouseController.enabled = true;
				MasterAudio.FireCustomEvent("CampFireUp", transform.position);
			}
			// answersIndex values 0, 1 and 2 each start a round, but only after the previous
			// selection has ended; from 3 on the stored replies are spawned.
			if(answersIndex < 3 && !selectionController.queryIsInSelectionMode()){
				startAnswerFromChoices();
				answersIndex ++;
			} else if(answersIndex > 2 && !selectionController.queryIsInSelectionMode()) {
				foreach(string toStack in storedAnswers){
					wordsSpawn.addWordsToStack(toStack);
				}
				myState = GameStates.Done;
			}
			break;

		case GameStates.Done:
			endTimer -= Time.deltaTime;
			if(endTimer < 0.0f){
				myState = GameStates.InitialWait;
			}
			break;
		}
	}

	public void setVisionState(){
		if (endingCounter <= 0) {
			// Loading the scene does not stop this method, so the state and blocker below are
			// still set.
			Application.LoadLevel ("Ending");
		}
		myState = GameStates.Vision;
		blocker.SetBool("Block", true);
	}

	void beginInit() {
		myState = GameStates.Welcome;
		visionStarted = false;
		vision.setup ();

		// These reset the round timers, because the Welcome and Done states count them below zero.
		endTimer = 5.0f;
		waitPreWordsTimer = 2.0f;
		waitPostWordsTimer = 10.0f;
	}

	public void decrementEndingCounter(){
		endingCounter--;
		if (endingCounter <= 0) {
			// Fires on every call once the counter is at or below zero, not only the first.
			MasterAudio.FireCustomEvent ("EndingStart", transform.position);

		}
	}

	public void startAnswerFromChoices() {
		List<SelectionChoiceData> toUse = new List<SelectionChoiceData> ();
		// The integer overload excludes the upper bound, giving 2 to 4; three rounds take at most
		// 12, which doneVision's padding covers.
		int howMany = Random.Range (2, 5);
		for(int i = 0; i < howMany; i++){
			if(choiceQueue.Count > 0){
				toUse.Add (choiceQueue.Dequeue());
			}
		}
		selectionController.beginSelection (toUse);
	}

	public void doneVision(List<SelectionChoiceData> choices){
		choiceQueue = new Queue<SelectionChoiceData> ();
		// In-place Fisher–Yates shuffle of the caller's list: each index from the end down to 1
		// swaps with a random index 0..i.
		for (int i = choices.Count - 1; i > 0; i--) {
			int j = Random.Range (0, i + 1);
			SelectionChoiceData swap = choices[i];
			choices[i] = choices[j];
			choices[j] = swap;
		}
		foreach(SelectionChoiceData data in choices){
			choiceQueue.Enqueue(data);
		}
		// Pads with default entries so the queue holds at least 12.
		while(choiceQueue.Count < 12) {
			choiceQueue.Enqueue(new SelectionChoiceData());
		}
		transform.parent.localEulerAngles = Vector3.zero;
		myState = GameStates.Answer;
		answersIndex = 0;
		// addToSavedAnswers relies on this list, so it works only after doneVision has run.
		storedAnswers = new List<string>();
		blocker.SetBool("Block", false);
		anim.SetTrigger("Reset");
	}

	public void addToSavedAnswers(string thisString) {
		storedAnswers.Add (thisString);
	}

	void beginAnswer(List<SelectionChoiceData> choices) {
		selectionController.beginSelection (choices);
	}

	/// <summary>
	/// Welcome text pools; one entry of each is picked at random.
	/// </summary>
	public string[] oracleNames;
	public string[] lineTwo;
}
