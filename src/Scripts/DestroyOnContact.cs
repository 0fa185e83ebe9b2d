/*
 * Destroys the object 5 seconds after it touches a WaterCollidable trigger, or at once when
 * safetyTimer runs out, and holds its local rotation at zero.
 */
using UnityEngine;

public class DestroyOnContact : MonoBehaviour {

	public float safetyTimer = 10f;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer("WaterCollidable")) {
			Destroy (gameObject, 5f);
		}
	}
	void Update () {
		transform.localEulerAngles = Vector3.zero;

		safetyTimer -= Time.deltaTime;
		if (safetyTimer < 0) {
            Destroy (gameObject);
		}
	}
}
