/*
 * At start, gives the sprite a random colour from colours and scales the object uniformly by a
 * random factor from 1 to 2.
 */
using UnityEngine;

public class StarColorRandomizer : MonoBehaviour {

	public SpriteRenderer sprite;
	public Color[] colours;

	// Use this for initialization
	void Start () {
		sprite.color = colours[Random.Range (0, colours.Length)];

		float scaleToUse = Random.Range (1.0f, 2.0f);
		transform.localScale = new Vector3(scaleToUse, scaleToUse, scaleToUse);
	}
}
