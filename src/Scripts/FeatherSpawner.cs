/*
 * Once the spline reports it is initialized, places random prefabs along it at a fixed percent
 * spacing, limited to the percentStartAt–percentEndAt range, and parents them to this object. The
 * spawn happens only on the first frame the spline is ready.
 */
using UnityEngine;

public class FeatherSpawner : MonoBehaviour {
    public CurvySpline spline;
    public GameObject[] prefabs;

    public int percentDistance;
    public float percentStartAt;
    public float percentEndAt =1;
    bool hasInit;

    public Vector3 positionOffset = Vector3.zero;
    public Vector3 rotationOffset = Vector3.zero;

	void Start () {
        hasInit = false;
	}
	
	void Update () {
	    if (!hasInit && spline.IsInitialized) {
            hasInit = true;
            spawnOnCurve();
        }
	}

    void spawnOnCurve () {
        if (percentDistance > 0 && prefabs.Length > 0) {
            // With percentDistance 25 the loop runs for i = 0 to 3, giving positions 0, 0.25, 0.5
            // and 0.75; integer division means 1.0 itself is never reached.
            for (int i = 0; i < 100 / percentDistance; i++) {
                if (spline != null) {
                    float percent = i * (percentDistance / 100f);
                    if (percent >= percentStartAt && percent <= percentEndAt) {
                        GameObject z = GameObject.Instantiate(prefabs[Random.Range(0, prefabs.Length)]);
                        spline.Refresh(true, true, false);
                        z.transform.position = spline.Interpolate(percent) + positionOffset;
                        z.transform.rotation = spline.GetOrientationFast(percent);
                        z.transform.localEulerAngles += rotationOffset;
                        z.transform.parent = transform;
                    }
                }
            }
        }
    }
}
