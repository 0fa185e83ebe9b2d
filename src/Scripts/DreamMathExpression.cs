/*
 * Builds a randomised expression display. gen clears every placement and fills it with a random
 * prefab, picks a random sprite for each SetSprite, and restarts the "Basic" animation at a random
 * speed between minSpeed and 1. Update records the animation's normalized time, so isComplete
 * reports whether it has played through once, and OnEnable resumes from that recorded point.
 */
using UnityEngine;

public class DreamMathExpression : MonoBehaviour {

	public SetSprite[] setSprites;
	public Transform[] elementPlacements;
	public Animator anim;

	public GameObject[] elementPrefabs;

	public float minSpeed = 0.5f;
    
    float timeInState;
	// Update is called once per frame
	void Update () {
		if (anim != null) {
            timeInState = anim.GetCurrentAnimatorStateInfo(0).normalizedTime;
        }

	}

	public bool isComplete () {
		// Normalized time reaches 1 at the end of the state's first play.
		return timeInState >= 1f;
	}

	void OnEnable () {
		anim.Play ("Basic", 0, timeInState);
	}

	public void gen () {
		foreach (Transform c in elementPlacements) {
			for (int i = c.childCount - 1; i >= 0; i--) {
				GameObject.Destroy (c.GetChild(i).gameObject);
			}
		}

		foreach (Transform t in elementPlacements) {
			GameObject g = GameObject.Instantiate (elementPrefabs [Random.Range (0, elementPrefabs.Length)]);
			g.transform.parent = t;
			g.transform.localPosition = Vector3.zero;
			g.transform.localEulerAngles = Vector3.zero;
			g.transform.localScale = new Vector3 (1f, 1f, 1f);
		}

		foreach (SetSprite s in setSprites) {
			s.gen (Random.Range (0, s.sprites.Length));
		}

		anim.speed = Random.Range (minSpeed, 1f);
		timeInState = 0;
		anim.Play ("Basic", 0, timeInState);
	}
}
