/*
 * On start, sets the named animator bool parameter to setTo.
 */
using UnityEngine;

public class ForceAnimBool : MonoBehaviour {
    public Animator anim;
    public string boolToSet;
    public bool setTo;

	void Start () {
        anim.SetBool(boolToSet, setTo);
	}
}
