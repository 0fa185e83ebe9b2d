/*
 * Loads the Main scene on a left mouse button press.
 */
using UnityEngine;

public class INTRO : MonoBehaviour {
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Application.LoadLevel ("Main");
		}
	}
}
