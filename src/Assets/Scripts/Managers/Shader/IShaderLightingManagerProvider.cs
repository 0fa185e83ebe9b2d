/*
 * Exposes a list of ShaderLightingManager instances through LensLocations.
 */
using System.Collections.Generic;

public interface IShaderLightingManagerProvider
{
    List<ShaderLightingManager> LensLocations();
}
