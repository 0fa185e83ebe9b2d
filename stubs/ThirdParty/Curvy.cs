// Stand-in for the Curvy spline asset (CurvySpline, SplinePathMeshBuilder), not the asset itself:
// a spline runs straight between its child transforms, in order; mesh building is rendering, so
// nothing is built. See README.md.
using UnityEngine;

public class CurvySpline : MonoBehaviour
{
    public bool IsInitialized { get; private set; }

    void Start()
    {
        Refresh(true, true, false);
    }

    public void Refresh(bool refreshLength, bool refreshOrientation, bool skipIfInitialized)
    {
        IsInitialized = true;
    }

    public Vector3 Interpolate(float tf)
    {
        return InterpolateFast(tf);
    }

    public Vector3 InterpolateFast(float tf)
    {
        Vector3 from, to;
        float along = Locate(tf, out from, out to);
        return from + (to - from) * along;
    }

    public Quaternion GetOrientationFast(float tf)
    {
        Vector3 from, to;
        Locate(tf, out from, out to);
        return to == from ? transform.rotation : Quaternion.LookRotation(to - from);
    }

    // The segment that holds fraction tf of the path's length, and how far along it tf lies.
    float Locate(float tf, out Vector3 from, out Vector3 to)
    {
        int count = transform.childCount;
        from = to = count == 0 ? transform.position : transform.GetChild(0).position;
        float length = 0;
        for (int i = 1; i < count; i++) length += Vector3.Distance(transform.GetChild(i - 1).position, transform.GetChild(i).position);
        float distance = Mathf.Clamp(tf, 0f, 1f) * length;
        for (int i = 1; i < count; i++)
        {
            from = transform.GetChild(i - 1).position;
            to = transform.GetChild(i).position;
            float segment = Vector3.Distance(from, to);
            if (distance <= segment || i == count - 1) return segment > 0 ? Mathf.Clamp(distance / segment, 0f, 1f) : 0f;
            distance -= segment;
        }
        return 0f;
    }
}

public class SplinePathMeshBuilder : MonoBehaviour
{
    public CurvySpline Spline;
    public bool StartCap;
    public bool EndCap;
    public float FromTF;
    public float ToTF;
    public float CapWidth;

    public void Refresh()
    {
    }
}
