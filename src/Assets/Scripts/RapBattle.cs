/*
 * Runs a series of verses: Start fills a queue by cycling through myGods, StartBattle activates it
 * and the beats, and Update dequeues one RapGod at a time until the queue empties, then silences
 * every speaker and marks completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RapBattle : MonoBehaviour {

	Queue<RapGod> godQueue;
	RapGod current;
	public List<RapGod> myGods;
	int index;

	public int numberOfBattles = 10;

	bool isActive;
	bool complete;

	public RapBeatsManager beatz;

	// Use this for initialization
	void Start () {
		godQueue = new Queue<RapGod>();
		index = 0;
		// Wraps round myGods, so 3 gods and 10 battles queue them in the order
		// 0,1,2,0,1,2,0,1,2,0.
		for(int i=0;i<numberOfBattles;i++)
		{ 
			godQueue.Enqueue(myGods[index]);
			index++;
			if(index >= myGods.Count)
			{
				index = 0;
			}
		}
		isActive = false;
		complete = false;
	}

	void Update () {
		if(current == null && isActive)
		{
			cycleQueue();
		}
		if (isActive && current.isComplete()) {
			if(godQueue.Count != 0)
			{
				current = null; //add another
			}
			else
			{
				foreach (RapGod god in myGods) god.turnOffSpeakers();
				isActive = false;
				complete = true;
				beatz.setPost();
			}
		}
	}

	public void StartBattle()
	{
		isActive = true;
		beatz.activateBeatzzzz ();
	}

	public bool isComplete()
	{
		return (!isActive && complete);
	}

	void cycleQueue()
	{
		current = godQueue.Dequeue();
		current.setupVerse();
	}
}
