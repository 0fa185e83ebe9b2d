/*
 * Holds a priority with movement settings (a gravity modifier, drag and whether double jump is
 * allowed), set together by Init, readable by other classes but not writable.
 */
using UnityEngine;

namespace drameRix
{
    public class DragLens : MonoBehaviour
    {
        public int Priority { get; private set; }
        public float GravityModifier { get; private set; }
        public float Drag { get; private set; }
        public bool DoubleJumpEnabled { get; private set; }

        public void Init(int priority, float gravityModifier, float drag, bool doubleJumpEnabled)
        {
            Priority = priority;
            GravityModifier = gravityModifier;
            Drag = drag;
            DoubleJumpEnabled = doubleJumpEnabled;
        }
    }
}
