/*
 * A component holding a priority and a CameraConfigurable, both set together through Init and
 * read-only to other classes.
 */
using UnityEngine;

namespace drameRix
{
    public class CameraPriorityLens : MonoBehaviour
    {
        public int Priority { get; private set; }
        public CameraConfigurable Config { get; private set; }

        public void Init(int priority, CameraConfigurable config)
        {
            Priority = priority;
            Config = config;
        }
    }
}
