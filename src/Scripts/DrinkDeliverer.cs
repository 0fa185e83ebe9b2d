/*
 * Toggles a glow, hands out its drink's data, and allows collection only while the drink is not
 * empty.
 */
using UnityEngine;

public class DrinkDeliverer : MonoBehaviour {
    public Drink myDrink;
    public GameObject glow;

	public void setState (bool setTo) {
        glow.SetActive(setTo);
    }

    public DrinkData getShotData() {
        return myDrink.myData;
    }

    public bool canBeCollected() {
        return myDrink.getFillPercent() != 0f;
    }
}
