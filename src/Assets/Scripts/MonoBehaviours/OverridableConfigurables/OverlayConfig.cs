/*
 * While enabled, adds a ColourOverlayLens with this priority, damp speed and colour to the object
 * tagged ColourOverlay, and destroys it when disabled.
 */
using UnityEngine;

namespace drameRix
{
    public class OverlayConfig : MonoBehaviour
    {
        ColourOverlayLens lens;
        public int priority = 0;
        public float dampSpeed;
        public Color color;
        GameObject colourOverlayManager;

        private void OnDisable()
        {
            if (lens != null)
            {
                Destroy(lens);
            }
        }

        private void Start()
        {
            
        }

        private void OnEnable()
        {
            // Found on the first enable and cached for later ones.
            if (colourOverlayManager == null)
            {
                colourOverlayManager = GameObject.FindGameObjectWithTag("ColourOverlay");
            }
            lens = (ColourOverlayLens)colourOverlayManager.AddComponent(typeof(ColourOverlayLens));
            lens.Init(priority, dampSpeed, color);
        }
    }
}
