/*
 * At start, sets each named colour property on one material of this renderer, chosen by
 * materialIndex, to the colour mapped for myType.
 */
using UnityEngine;

public class ColourMapperSetter : MonoBehaviour
{

    public string[] materialNames;
    public int materialIndex;
    public DrinkType myType;
	// Use this for initialization
	void Start () {
		LiquidColourMap map = GameObject.FindGameObjectWithTag("Manager").GetComponent<LiquidColourMap>();
		foreach (string s in materialNames) {
            GetComponent<Renderer>().materials[materialIndex].SetColor(s, map.getColourFromType(myType));
		}
	}
	
}
