/*
 * glitch plays the Glitch animation. reset destroys every child of symbolHolder and places one
 * random symbol prefab there at zero local position and rotation.
 */
using UnityEngine;

public class GlitchFlash : MonoBehaviour {

	public GameObject[] symbolPrefabs;

	public Transform blocker;
	public Transform symbolHolder;

	public Animator anim;

	public void glitch(){
		anim.SetTrigger ("Glitch");
		Debug.Log ("glitching");
	}

	public void reset(){
		// Counting down keeps child indices valid while children are destroyed.
		for(int i = symbolHolder.childCount - 1; i >= 0; i--){
			Destroy (symbolHolder.GetChild (i).gameObject);
		}
		GameObject toUse = Instantiate (symbolPrefabs [Random.Range (0, symbolPrefabs.Length)]) as GameObject;
		toUse.transform.parent = symbolHolder;
		toUse.transform.localPosition = Vector3.zero;
		toUse.transform.localEulerAngles = Vector3.zero;
	}
}
