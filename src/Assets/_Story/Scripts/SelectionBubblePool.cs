/*
 * Reuses selection bubbles instead of creating new ones. Start queues any child that has a
 * SelectionBubble. getSelectionBubble dequeues one, activates it and unparents it; when the queue
 * is empty, it instantiates the prefab. returnToPool queues the bubble again, parents it here at
 * the origin and deactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectionBubblePool : MonoBehaviour {

	public Queue<GameObject> bubbles;

	public GameObject selectionBubblePrefab;

	// Use this for initialization
	void Start () {
		bubbles = new Queue<GameObject> ();
		for(int i = transform.childCount - 1; i >= 0; i--){
			GameObject current = transform.GetChild(i).gameObject;
			if(current.GetComponent<SelectionBubble>() != null){
				returnToPool(current.gameObject);
			}
		}
	}

	public void returnToPool(GameObject toReturn) {
		bubbles.Enqueue (toReturn);
		toReturn.transform.parent = transform;
		toReturn.transform.localPosition = Vector3.zero;
		toReturn.SetActive (false);
	}

	public GameObject getSelectionBubble() {
		if (bubbles.Count > 0) {
			GameObject toReturn = bubbles.Dequeue();
			toReturn.SetActive(true);
			toReturn.transform.parent = null;
			return toReturn;
		} else {
			// A new instance is not queued; it joins the pool only when returned through
			// returnToPool.
			GameObject toReturnFromInstantiation = Instantiate(selectionBubblePrefab) as GameObject;
			return toReturnFromInstantiation;
		}
	}
}
