using UnityEngine;

public class LookAt : MonoBehaviour {
	Transform toLookAt;
	// Use this for initialization
	void Start () {
		// An object tagged MainCamera must exist when this starts.
		toLookAt = GameObject.FindGameObjectWithTag ("MainCamera").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (toLookAt != null) {
			transform.LookAt (toLookAt);
		}
	}
}
