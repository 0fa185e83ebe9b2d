/*
 * Acts as a target for a delivered drink: it toggles a glow and takes a drink's data only when its
 * own drink is empty.
 */
using UnityEngine;

public class DrinkReciever : MonoBehaviour
{
    public Drink myDrink;
    public GameObject glow;

    /// <summary>
    /// When set, any drink is accepted but discarded, and the held drink is never changed.
    /// </summary>
    public bool alwaysEatMode;

    public void setState(bool setTo) {
        glow.SetActive(setTo);
    }

    public void setDrink(DrinkData data) {
        if (!alwaysEatMode)
        {
            myDrink.myData = data;
            myDrink.remap();
        }
    }

    public bool canSetDrink() {
        if (alwaysEatMode)
        {
            return true;
        }

        if (myDrink != null && myDrink.getFillPercent() == 0) {
            return true;
        }

        return false;
    }
}
