/*
 * Models a layered drink as a list of type and percent fills, and draws each layer as a segment of
 * a spline mesh. addToDrink either extends the top layer or appends a new one, caps the total at 1
 * and calls remap. remap reuses the child mesh builders, creates more when needed, sets each
 * segment's range and colours, and deletes any leftovers. Update then moves the top marker to the
 * fill level once the spline is ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Drink : MonoBehaviour {


    public CurvySpline myDrinkSpline;

    public DrinkData myData;

    public GameObject liquidMeshPrefab;
    public Transform meshHolder;

    LiquidColourMap map;

    public GameObject topOfDrink;
    bool moveTopFlag;

    /// <summary>
    /// Sum of the layer percentages reached by the last remap, and also the spline position used
    /// for the top marker.
    /// </summary>
    float fillPercent;

    bool locked;

	void Start () {
        if (map == null) {
            map = GameObject.FindGameObjectWithTag("Manager").GetComponent<LiquidColourMap>();
        }
        remap();
        locked = false;
	}

    public float getFillPercent() {
        float f = 0;
        // Sums all layers and clamps the result to 0..1, so an empty list gives 0.
        foreach (DrinkPercent d in myData.fills) {
            f += d.fillPercent;
        }
        f = Mathf.Clamp(f, 0, 1f);
        return f;
    }

	public void resetDrink () {
		// With an empty list, remap creates no segments and destroys every existing layer mesh.
		myData.fills = new List<DrinkPercent> ();
		remap ();
	}

    public void remap() {
        if (map == null) {
            map = GameObject.FindGameObjectWithTag("Manager").GetComponent<LiquidColourMap>();
        }
        moveTopFlag = true;

        // Existing mesh builders under meshHolder are queued for reuse, and any left unused at the
        // end are destroyed.
        Queue<SplinePathMeshBuilder> queue = new Queue<SplinePathMeshBuilder>();
        foreach (Transform t in meshHolder) {
            if (t.GetComponent<SplinePathMeshBuilder>() != null) {
                SplinePathMeshBuilder s = t.GetComponent<SplinePathMeshBuilder>();
                queue.Enqueue(s);
            }
        }

        fillPercent = 0f;
        for (int i = 0; i < myData.fills.Count; i++) {
            // Layers after the total reaches 1 get no mesh.
            if (fillPercent < 1f) {
                SplinePathMeshBuilder s;
                if (queue.Count > 0) {
                    s = queue.Dequeue();
                }
                else {
                    GameObject g = GameObject.Instantiate(liquidMeshPrefab);
                    g.transform.parent = meshHolder;
                    g.transform.localPosition = Vector3.zero;
                    g.transform.localScale = new Vector3(1f, 1f, 1f);
                    g.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                    s = g.GetComponent<SplinePathMeshBuilder>();
                    s.Spline = myDrinkSpline;
                }
                // The first layer gets a start cap and uses its own colour at the bottom; each
                // later layer blends from the colour of the layer below up to its own colour.
                if (fillPercent == 0) {
                    s.StartCap = true;
                    s.gameObject.GetComponent<Renderer>().material.SetColor("_BottomColour", map.getColourFromType(myData.fills[i].drinkType));
                }
                else {
                    s.StartCap = false;
                    s.gameObject.GetComponent<Renderer>().material.SetColor("_BottomColour", map.getColourFromType(myData.fills[i - 1].drinkType));
                }
                // Fills of 0.3 and then 0.5 give segments from 0 to 0.3 and from 0.3 to 0.8, with
                // the end cap only on the second.
                s.FromTF = fillPercent;
                fillPercent += myData.fills[i].fillPercent;
                s.ToTF = Mathf.Clamp(fillPercent, 0f, 1f);

                // The end cap goes on the layer that fills the glass or on the last layer.
                if (fillPercent >= 1 || myData.fills.Count == i + 1) {
                    s.EndCap = true;
                }
                else {
                    s.EndCap = false;
                }

                s.gameObject.GetComponent<Renderer>().material.SetColor("_TopColour", map.getColourFromType(myData.fills[i].drinkType));

               
                s.Refresh();
            }
        }

        while (queue.Count > 0) {
            Destroy(queue.Dequeue().gameObject);
        }

    }

    public void setLock(bool to) {
        locked = to;
    }

    /// <summary>
    /// Ignored while locked; otherwise the fills are clamped and the meshes rebuilt.
    /// </summary>
    public void addToDrink(DrinkType thisType, float thisMuch) {
        if (!locked) { 
            if (myData.fills.Count == 0) {
                DrinkPercent d = new DrinkPercent();
                d.drinkType = thisType;
                d.fillPercent = thisMuch;
                myData.fills.Add(d);
            }
            else {
                int lastIndex = myData.fills.Count - 1;

                // Pouring the same type as the top layer extends that layer instead of adding a
                // new one.
                if (myData.fills[lastIndex].drinkType == thisType) {
                    myData.fills[lastIndex].fillPercent += thisMuch;
                }
                else {
                    DrinkPercent d = new DrinkPercent();
                    d.drinkType = thisType;
                    d.fillPercent = thisMuch;
                    myData.fills.Add(d);
                }
            }
            clampFillsTo1();
            remap();
        }
    }

    /// <summary>
    /// Trims the fills so their sum is at most 1: the layer that would overflow is cut to the
    /// remainder, and every later layer is set to 0. For example, fills of 0.5, 0.75 and 0.25
    /// become 0.5, 0.5 and 0.
    /// </summary>
    void clampFillsTo1() {
        float p = 0;
        for (int i = 0; i < myData.fills.Count; i++) {
            if (p == 1.0f) {
                myData.fills[i].fillPercent = 0;
            }
            else {
                if (p + myData.fills[i].fillPercent > 1) {
                    myData.fills[i].fillPercent = 1f - p;
                }
                p += myData.fills[i].fillPercent;
            }
        }
    }
	
	// Update is called once per frame
    void Update() {
        if (moveTopFlag) {
            // Keeps the flag set until the spline is initialized, so the marker is placed as soon
            // as it can be.
            if (myDrinkSpline.IsInitialized && topOfDrink != null) {
                topOfDrink.transform.position = myDrinkSpline.InterpolateFast(fillPercent);
                moveTopFlag = false;
            }
        }
    }

}
