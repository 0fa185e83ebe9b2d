/*
 * Every timeLock seconds, sets the spline mesh's cap width in proportion to the camera's distance
 * and rebuilds the mesh.
 */
using UnityEngine;

public class CurveySplineScaler : MonoBehaviour {

	SplinePathMeshBuilder meshBuilder;

	public float defaultScale = 1f;

	public Transform cam;

	float timer;
	public float timeLock = 0.4f;

	void Start () {
		meshBuilder = gameObject.GetComponent<SplinePathMeshBuilder>();
		// The small random offset spreads the first refresh of several scalers across frames.
		timer = timeLock + Random.Range(0.01f, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer < 0) {
			// At 500 units with defaultScale 1, the width is 2 × 500 / 1000 = 1.
			meshBuilder.CapWidth = (2f * defaultScale) * (Vector3.Distance(cam.position, transform.position) / 1000f);
			meshBuilder.Refresh();

			timer = timeLock;
		}
	}
}
