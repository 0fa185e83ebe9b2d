using UnityEngine;

public class LiquidColourMap : MonoBehaviour {

	// One colour for each DrinkType, in the enum's order.
	public Color[] colours;

	public Color getColourFromType (DrinkType type) {
		return colours [(int)type];
	}
}
