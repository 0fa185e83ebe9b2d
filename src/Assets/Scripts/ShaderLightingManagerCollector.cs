/*
 * Keeps the list of ShaderLightingManager components that registered with it and refreshes them
 * all together. The list is created in Awake, so AddManager and RemoveManager need this Awake to
 * have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderLightingManagerCollector : MonoBehaviour, IShaderLightingManagerProvider
{
    List<ShaderLightingManager> managers;

    private void Awake()
    {
        InitializeCollection();
    }


    #region Collection Logic
    public void AddManager(ShaderLightingManager toAdd)
    {
        managers.Add(toAdd);
    }
    public void RemoveManager(ShaderLightingManager toRemove)
    {
        managers.Remove(toRemove);
    }
    void InitializeCollection()
    {
        if(managers == null)
        {
            managers = new List<ShaderLightingManager>();
        }
    }
    #endregion region

    public List<ShaderLightingManager> Managers
    {
        get { return managers;  }
    }

    public List<ShaderLightingManager> LensLocations()
    {
        return managers;
    }

    public void Refresh()
    {
        // Iterates over a copy, so a manager that moves to another collector during its refresh
        // can remove itself without breaking the loop.
        foreach(ShaderLightingManager manager in managers.ToArray())
        {
            manager.Refresh();
        }
    }
}
