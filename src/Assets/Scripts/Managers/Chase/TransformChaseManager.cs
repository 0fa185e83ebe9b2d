/*
 * Each frame, eases its own object toward the Target of the highest-priority TransformProviderLens
 * on that object, using SmoothDamp with a velocity kept across frames; with no lens attached it
 * does nothing.
 */
using UnityEngine;

namespace drameRix
{
    public class TransformChaseManager : MonoBehaviour
    {
        Vector3 moveVelocity;

        private void Update()
        {
            // Follow the lens with the highest priority.
            TransformProviderLens returnLens = TransformProviderLens.Highest(gameObject);
            if (returnLens != null)
            {
                transform.position = Vector3.SmoothDamp(transform.position, returnLens.Target, ref moveVelocity, returnLens.SmoothTime);
            }
        }
    }
}
