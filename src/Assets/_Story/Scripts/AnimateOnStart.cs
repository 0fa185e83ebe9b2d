using UnityEngine;

/// <summary>
/// Fires the Animator trigger named by toUse once, when the object starts.
/// </summary>
public class AnimateOnStart : MonoBehaviour {

	public Animator anim;
	public string toUse;

	// Use this for initialization
	void Start () {
		anim.SetTrigger(toUse);
	}
}
