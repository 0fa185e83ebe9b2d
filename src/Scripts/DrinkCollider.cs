/*
 * Adds each entering Liquid's type and amount to the Drink on the grandparent transform, then
 * destroys that liquid object.
 */
using UnityEngine;

public class DrinkCollider : MonoBehaviour
{
    Drink myDrink;
    void Start() {
        myDrink = transform.parent.parent.GetComponent<Drink>();
    }

    void OnTriggerEnter(Collider other) {
        Liquid c = other.GetComponent<Liquid>();
        if (c != null) {
            myDrink.addToDrink(c.myType, c.amount);
            Destroy(other.gameObject, 0);
        }
    }
}
