/*
 * Holds a priority and whether the cursor should be locked, both set together through Init.
 */
using UnityEngine;

namespace drameRix
{
    public class MouseLockLens : MonoBehaviour
    {
        public int Priority { get; private set; }
        public bool IsLocked { get; private set; }

        public void Init(int priority, bool isLocked)
        {
            Priority = priority;
            IsLocked = isLocked;
        }
    }
}
