using UnityEngine;

public class ObjectPool : MonoBehaviour {

	public GameObject prefab;

	// Lines destroy themselves when done, so nothing comes back: each call makes a new copy.
	public GameObject getObj()
	{
		GameObject obj = Instantiate(prefab) as GameObject;
		obj.SetActive(true);
		return obj;
	}
}
