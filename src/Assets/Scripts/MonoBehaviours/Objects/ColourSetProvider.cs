/*
 * Holds a ColourSet reference for other components to read.
 */
using UnityEngine;

namespace drameRix
{
    public class ColourSetProvider : MonoBehaviour
    {
        public ColourSet set;
    }
}
