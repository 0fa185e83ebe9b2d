/*
 * A serializable pair of a Transform and a speed, editable in Unity's inspector.
 */
using UnityEngine;

namespace drameRix
{
    [System.Serializable]
    public class CameraConfigurable
    {
        public Transform locationalInfo;
        public float speed;
    }
}
