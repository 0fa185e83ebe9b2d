/*
 * Sets lighting shader properties on every material of this object's Renderer from the
 * highest-priority ShaderLightingLens, easing the colours and light position over successive
 * refreshes and adding a random flicker. Lens changes, Refresh and the collector all lead to
 * Lenses_OnChange, which does the work. The manager registers with a
 * ShaderLightingManagerCollector injected from its parent and moves to a new collector when its
 * parent changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderLightingManager : drameRix.InjectionUtility, IShaderLightingManagerProvider
{
    Vector3 lastLightLocation;
    Color lastMinLight;
    Color lastMaxLight;
    Renderer myRenderer;
    /// <summary>
    /// SmoothDamp velocity state for the min colour, max colour and light position, kept between
    /// refreshes.
    /// </summary>
    Color currentMinVelocity = new Color();
    Color currentMaxVelocity = new Color();
    Vector3 lightLocationVelocity = new Vector3();
    bool flickerAscending;
    float flickerValue;
    float currentFlicker;
    LensCollection<ShaderLightingLens> lenses;
    float maxFlicker = 0.05f;
    float minFlicker = -0.05f;
    ShaderLightingManagerCollector currentCollection;
    Transform currentParent;

    public void Refresh()
    {
        Lenses_OnChange();
    }

    private void Awake()
    {
        myRenderer = gameObject.GetComponent<Renderer>();
        // Awake tries to register early. An exception is swallowed, and if it came before the
        // assignment, currentCollection stays null so that Start retries.
        try
        {   // inject a collector telling the caller that they must be it's child for dynamic reassignment.
            currentCollection = this.InjectFromParent<ShaderLightingManagerCollector>();
            currentParent = transform.parent;
            currentCollection.AddManager(this);
        }
        catch
        {
        }
    }

    private void Start()
    {
        if (lenses == null)
        {
            lenses = new LensCollection<ShaderLightingLens>();
            lenses.OnChange += Lenses_OnChange;
        }
        if (currentCollection == null)
        {   // Inject a collector telling the caller that they must be it's child for dynamic reassignment.
            currentCollection = this.InjectFromParent<ShaderLightingManagerCollector>();
            currentParent = transform.parent;
            currentCollection.AddManager(this);
        }
    }
    public bool CheckForMovement(float threshold)
    {
        // False when there is no lens; otherwise measures the straight-line distance from the last
        // applied light position to the lens's current light position.
        return (lenses.HasLenses && Vector3.Distance(lastLightLocation, lenses.HighestPriority.LightLocation.position) > threshold);
    }

    void Lenses_OnChange()
    {
        // A parent change is picked up here, on the next refresh, rather than at the moment it
        // happens.
        if (transform.parent != currentParent)
        {   // If parenting changes, remove from previous collection and reassign to new collection.
            currentCollection.RemoveManager(this);
            currentCollection = this.InjectFromParent<ShaderLightingManagerCollector>();
            currentParent = transform.parent;
            currentCollection.AddManager(this);
        }

        if (lenses.HasLenses)
        {
            ShaderLightingLens currentLightingInfo = lenses.HighestPriority;

            // Each refresh moves only part of the way toward the lens targets, so repeated
            // refreshes are needed for the values to settle.
            Color minResult = ColourSmoothDamp(lastMinLight, currentLightingInfo.MinLight, ref currentMinVelocity, currentLightingInfo.ColourSmoothdampTime, true);
            Color maxResult = ColourSmoothDamp(lastMaxLight, currentLightingInfo.MaxLight, ref currentMaxVelocity, currentLightingInfo.ColourSmoothdampTime, false);
            Vector3 lightLocationResult = Vector3.SmoothDamp(lastLightLocation, currentLightingInfo.LightLocation.position, ref lightLocationVelocity, currentLightingInfo.TransformSmoothdampTime);

            Vector3 lightDirectionResult = Vector3.zero;
            // Guarded because LookRotation needs a non-zero vector; a light sitting at this
            // object's position leaves the direction zero.
            if (lightLocationResult - transform.position != Vector3.zero)
            {
                lightDirectionResult = Quaternion.LookRotation(lightLocationResult - transform.position) * Vector3.forward;
            }

            // Integer Random.Range excludes 10, so the flicker direction flips at random on about
            // one refresh in ten.
            if (Random.Range(0, 10) == 0)
            {
                flickerAscending = !flickerAscending;
            }

            if (flickerAscending)
            {
                // The step is FlickerRate times deltaTime times a random 0..2, clamped to ±0.05; a
                // rate of 1 at 0.02 s moves up to 0.04.
                flickerValue = Mathf.Clamp(flickerValue + (currentLightingInfo.FlickerRate * Time.deltaTime * Random.Range(0f, 2f)), minFlicker, maxFlicker);
                if (flickerValue == maxFlicker)
                {
                    flickerAscending = false;
                }
            }
            else
            {
                flickerValue = Mathf.Clamp(flickerValue - (currentLightingInfo.FlickerRate * Time.deltaTime * Random.Range(0f, 2f)), minFlicker, maxFlicker);
                if (flickerValue == minFlicker)
                {
                    flickerAscending = true;
                }
            }
            // Renderer.materials returns this renderer's own material instances, so these settings
            // do not reach other renderers sharing the asset.
            foreach (Material mat in myRenderer.materials)
            {
                mat.SetColor("_MaxLight", maxResult);
                mat.SetColor("_MinLight", minResult);
                mat.SetVector("_LightDirection", new Vector4(lightLocationResult.x, lightLocationResult.y, lightLocationResult.z, 0));
                mat.SetInt("_Steps", currentLightingInfo.Steps);
                // A zero FlickerRate forces _Flicker to 0, whatever flickerValue was left at.
                if (currentLightingInfo.FlickerRate != 0)
                {
                    mat.SetFloat("_Flicker", flickerValue);
                }
                else
                {
                    mat.SetFloat("_Flicker", 0);
                }
            }
            lastMinLight = minResult;
            lastMaxLight = maxResult;
            lastLightLocation = lightLocationResult;
        }
    }


    /// <summary>
    /// Eases r, g and b separately with Mathf.SmoothDamp; the three-argument Color constructor
    /// gives the result an alpha of 1.
    /// </summary>
    public Color ColourSmoothDamp(Color from, Color to, ref Color velocity, float smoothTime, bool isMin)
    {
        float retR = Mathf.SmoothDamp(from.r, to.r, ref velocity.r, smoothTime);
        float retG = Mathf.SmoothDamp(from.g, to.g, ref velocity.g, smoothTime);
        float retB = Mathf.SmoothDamp(from.b, to.b, ref velocity.b, smoothTime);

        return new Color(retR, retG, retB);
    }


    public ShaderLightingLens RequestLens(int priority)
    {
        // Creates the collection lazily so that lenses can be requested before Start runs.
        if (lenses == null) { lenses = new LensCollection<ShaderLightingLens>(); lenses.OnChange += Lenses_OnChange; }
        return lenses.RequestLens(priority);
    }

    /// <summary>
    /// Returns a one-item list holding only this manager.
    /// </summary>
    public List<ShaderLightingManager> LensLocations()
    {
        List<ShaderLightingManager> result = new List<ShaderLightingManager>();
        result.Add(this);
        return result;
    }
}
