/*
 * Queues strings and, while any are waiting, spawns one floating-words object every
 * timeBetweenWords at this position, handing it the oldest string; the timer keeps falling while
 * the queue is empty, so a word added after a pause spawns on the next frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class WordSpawner : MonoBehaviour {

	public GameObject floatyWordsPrefab;
	public float timeBetweenWords = 3.0f;

	Queue<string> stack = new Queue<string>();
	float timer;

	public void addWordsToStack(string words) {
		stack.Enqueue(words);
	}

	void Update () {
		timer -= Time.deltaTime;
		if (stack.Count > 0 && timer < 0.0f) {
			GameObject words = Instantiate(floatyWordsPrefab) as GameObject;
			words.transform.position = transform.position;
			words.GetComponent<FloatyWords>().init(stack.Dequeue());
			timer = timeBetweenWords;
		}
	}
}
