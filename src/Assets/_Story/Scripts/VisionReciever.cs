/*
 * spawn creates a random prefab as a child at local origin with zero rotation. wipe destroys all
 * current children, counting down through the indices.
 */
using UnityEngine;

public class VisionReciever : MonoBehaviour {

	public GameObject[] prefabs;

	public void spawn () {
		GameObject toSpawn = Instantiate(prefabs[Random.Range(0, prefabs.Length)]) as GameObject;
		toSpawn.transform.parent = transform;
		toSpawn.transform.localPosition = Vector3.zero;
		toSpawn.transform.localEulerAngles = Vector3.zero;
	}

	public void wipe() {
		for(int i = transform.childCount - 1; i >= 0; i--) {
			Destroy (transform.GetChild(i).gameObject);
		}
	}
}
