/*
 * Each frame, refreshes the ShaderLightingManager on this GameObject once its highest-priority
 * light has moved more than movementThreshold from the last applied position.
 */
using UnityEngine;

public class ForceUpdateShaderLightingManager : MonoBehaviour
{
    ShaderLightingManager manager;
    public float movementThreshold = 0.25f;

    private void Start()
    {
        manager = gameObject.GetComponent<ShaderLightingManager>();
    }

    private void Update()
    {
        if(manager.CheckForMovement(movementThreshold))
        {
            manager.Refresh();
        }
    }
}
