/*
 * Scatters density copies of the prefab across the sky. Each star is set 180 units along this
 * object's local z and spun randomly about that axis. This object is then turned to a random yaw
 * and a pitch from -70 to 0, and the star moves with it. Finally the star gets a small random
 * scale and is moved under starHolder.
 */
using UnityEngine;

public class StarGen : MonoBehaviour {

	public int density = 100;
	public GameObject prefab;
	public Transform starHolder;
	// Use this for initialization
	void Start () {
		for(int i = 0; i < density; i++){
			// Zeroing rotation first means the local offset below is measured along an unrotated z
			// axis.
			transform.localEulerAngles = Vector3.zero;
			GameObject temp = Instantiate( prefab ) as GameObject;
			temp.transform.parent = transform;
			temp.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0.0f, 360.0f));
			temp.transform.localPosition = new Vector3(0.0f, 0.0f, 180.0f);
			transform.localEulerAngles = new Vector3(Random.Range(-70.0f, 0.0f), Random.Range(0.0f, 360.0f), 0.0f);
			float scale = Random.Range(0.1f, 0.3f);
			temp.transform.localScale = new Vector3 (scale, scale, scale);
			// Changing parent keeps the world placement that the rotation above produced.
			temp.transform.parent = starHolder;
		}
	}
}
