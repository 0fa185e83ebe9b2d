/*
 * gen shows sprite i of the array on this object's SpriteRenderer.
 */
using UnityEngine;

public class SetSprite : MonoBehaviour {

	public Sprite[] sprites;

	public void gen (int i) {
		GetComponent<SpriteRenderer> ().sprite = sprites [i];
	}
}
