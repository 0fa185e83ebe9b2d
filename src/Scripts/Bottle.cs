/*
 * Holds a liquid prefab reference and has no behaviour of its own.
 */
using UnityEngine;

public class Bottle : MonoBehaviour {

	public GameObject liquidPrefab;

}
