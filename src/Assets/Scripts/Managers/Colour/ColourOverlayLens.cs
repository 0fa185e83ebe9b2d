/*
 * Holds a priority, a damping speed and an overlay colour, all set together by Init and read-only
 * elsewhere.
 */
using UnityEngine;

namespace drameRix
{
    public class ColourOverlayLens : MonoBehaviour
    {
        public int Priority { get; private set; }
        public float DampSpeed { get; private set; }
        public Color Color { get; private set; }

        public void Init(int priority, float dampSpeed, Color color)
        {
            Priority = priority;
            DampSpeed = dampSpeed;
            Color = color;
        }
    }
}
