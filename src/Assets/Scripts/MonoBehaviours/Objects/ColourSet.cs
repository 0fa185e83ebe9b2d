/*
 * A serializable holder of a colour array.
 */
using UnityEngine;

namespace drameRix
{
    [System.Serializable]
    public class ColourSet
    {
        public Color[] colours;
    }
}
