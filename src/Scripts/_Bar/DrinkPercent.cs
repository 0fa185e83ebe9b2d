/// <summary>
/// One drink layer: its DrinkType and the share of the glass it fills.
/// </summary>
[System.Serializable]
public class DrinkPercent {

	public DrinkType drinkType;
	public float fillPercent;
}
