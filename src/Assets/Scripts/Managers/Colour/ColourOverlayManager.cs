/*
 * Each frame, picks the ColourOverlayLens on this GameObject with the highest Priority, the first
 * winning ties, and blends the overlay Image colour toward that lens's colour. Without a lens the
 * overlay keeps its colour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace drameRix
{
    public class ColourOverlayManager : MonoBehaviour
    {
        public Image overlay;

        private void Start()
        {

        }

        private void Update()
        {
            // Find the lens with the highest priority.
            ColourOverlayLens[] lenses = gameObject.GetComponents<ColourOverlayLens>();
            ColourOverlayLens returnLens = null;
            foreach (ColourOverlayLens lens in lenses)
            {
                if (returnLens == null)
                {
                    returnLens = lens;
                }
                if (lens.Priority > returnLens.Priority)
                {
                    returnLens = lens;
                }
            }

            if (returnLens != null)
            {
                // Lerping by deltaTime times DampSpeed closes a fixed share of the gap each frame;
                // at 60 fps with DampSpeed 6 that is a tenth.
                overlay.color = Color.Lerp(overlay.color, returnLens.Color, Time.deltaTime*returnLens.DampSpeed);
            }

        }
    }
}
