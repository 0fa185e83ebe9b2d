/*
 * A serializable list of DrinkPercent fill entries, empty at creation.
 */
using System.Collections.Generic;

[System.Serializable]
public class DrinkData {

	public List<DrinkPercent> fills = new List<DrinkPercent> ();
}
