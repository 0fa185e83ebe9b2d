/*
 * Carries the answer choices a spawned vision object adds to VisionManager's list.
 */
using UnityEngine;

public class VisionObject : MonoBehaviour {

	public SelectionChoiceData[] myData;

}
