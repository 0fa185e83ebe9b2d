/*
 * Each frame, picks the highest-priority TransparencyLens on this GameObject, the first winning
 * ties, and eases the _Opacity of every material on the listed renderers toward the lens's Alpha.
 * Each material keeps its own SmoothDamp velocity slot across frames.
 */
using System.Linq;
using UnityEngine;

namespace drameRix
{
    public class TransparencyManager : MonoBehaviour
    {
        public Renderer[] renderers;
        float[] velocities;

        private void Start()
        {
            // One slot per material across all renderers; renderers with 2 and 3 materials give 5
            // slots.
            velocities = new float[renderers.Sum(r => r.materials.Length)];
        }

        private void Update()
        {
            // Find the lens with the highest priority.
            TransparencyLens[] lenses = gameObject.GetComponents<TransparencyLens>();
            TransparencyLens returnLens = null;
            foreach (TransparencyLens lens in lenses)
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

            if(returnLens != null)
            {
                int slot = 0;
                for(int rendererIndex = 0; rendererIndex<renderers.Length; rendererIndex++)
                {
                    foreach (Material mat in renderers[rendererIndex].materials)
                    {
                        // slot++ walks the slots in the same renderer-then-material order used to
                        // size the array.
                        mat.SetFloat("_Opacity", Mathf.SmoothDamp(mat.GetFloat("_Opacity"), returnLens.Alpha, ref velocities[slot++], returnLens.Smoothdamp));
                    }
                }
            }
        }
    }
}
