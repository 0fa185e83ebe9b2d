/*
 * Holds a priority and an on-off flag for character movement, set together by Init.
 */
using UnityEngine;

namespace drameRix
{
    public class CharacterMovementLens : MonoBehaviour
    {
        public int Priority { get; private set; }
        public bool IsActive { get; private set; }

        public void Init(int priority, bool isActive)
        {
            Priority = priority;
            IsActive = isActive;
        }
    }
}
