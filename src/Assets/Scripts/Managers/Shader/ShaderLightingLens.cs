/*
 * A Lens of lighting settings: colour range, light position, smoothing times, flicker rate and
 * step count, all freely settable.
 */
using UnityEngine;

public class ShaderLightingLens : Lens
{
    public Color MinLight { get; set; }
    public Color MaxLight { get; set; }
    public Transform LightLocation { get; set; }
    public float ColourSmoothdampTime { get; set; }
    public float TransformSmoothdampTime { get; set; }
    public float FlickerRate { get; set; }
    public int Steps { get; set; }
}
