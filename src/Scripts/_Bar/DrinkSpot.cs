using UnityEngine;

/// <summary>
/// This is plain data: an occupancy flag and the path to its table.
/// </summary>
public class DrinkSpot : MonoBehaviour {

	public bool occupied;
    public CurvySpline pathToTable;

}
