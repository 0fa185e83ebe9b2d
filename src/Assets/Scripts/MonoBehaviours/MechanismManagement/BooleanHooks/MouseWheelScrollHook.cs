/*
 * Accumulates mouse-wheel movement each frame, scaled by scrollSpeed and clamped to 0..1;
 * QueryScroll returns the current value.
 */
using UnityEngine;

namespace drameRix
{
    public class MouseWheelScrollHook : MonoBehaviour, ScrollHookInterface
    {
        public float scrollSpeed = 1.0f;
        float scroll;

        private void Update()
        {
            scroll = Mathf.Clamp(scroll + Input.GetAxis("Mouse ScrollWheel") * scrollSpeed, 0, 1);
        }

        public float QueryScroll()
        {
            return scroll;
        }
    }
}
