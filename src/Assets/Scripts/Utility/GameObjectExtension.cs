/*
 * Moves a GameObject and all its descendants to the named layer, walking down the children
 * depth-first.
 */
using UnityEngine;

public static class GameObjectExtension
{
    public static void SetLayerRecursively(this GameObject go, string setLayer)
    {
        SetLayer(go, setLayer);
    }

    private static void SetLayer(GameObject baseGameobject, string setLayer)
    {
        Transform children = baseGameobject.transform;

        baseGameobject.layer = LayerMask.NameToLayer(setLayer);

        // Enumerating a Transform yields its direct children.
        foreach (Transform t in children)
        {
            SetLayer(t.gameObject, setLayer);
        }
    }
}
