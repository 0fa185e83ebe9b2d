/*
 * Picks one random speed from the min–max range at start and gives it to every listed animator, so
 * they all run at that same speed.
 */
using UnityEngine;

public class AnimationSpeedSetter : MonoBehaviour {

	public Animator[] anims;

	public float minAnimSpeed;
	public float maxAnimSpeed;

	void Start () {
		float toUse = Random.Range (minAnimSpeed, maxAnimSpeed);
		foreach (Animator anim in anims) {
			anim.speed = toUse;
		}
	}
}
