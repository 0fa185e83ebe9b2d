/*
 * Tints a bottle with the colour that the Manager's LiquidColourMap gives for myType.
 */
using UnityEngine;

public class BarBottle : MonoBehaviour {
	public DrinkType myType;
	public ParticleSystem part;
	public string[] setColours;
	
	// Use this for initialization
	void Start () {
		LiquidColourMap map = GameObject.FindGameObjectWithTag("Manager").GetComponent<LiquidColourMap>();
		if (part != null) {
			part.startColor = map.getColourFromType (myType);
		}
		// Each entry names a shader colour property on this renderer's material, and all of them
		// get the same colour.
		foreach (string s in setColours) {
			GetComponent<Renderer> ().material.SetColor (s, map.getColourFromType (myType));
		}
	}
}
