/*
 * A poured portion of liquid: which DrinkType it is and how much.
 */
using UnityEngine;

public class Liquid : MonoBehaviour {

	public DrinkType myType;
	public float amount;
}
