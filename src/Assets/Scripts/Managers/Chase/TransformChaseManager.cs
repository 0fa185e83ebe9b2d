using UnityEngine;

namespace drameRix
{
    public class TransformChaseManager : MonoBehaviour
    {
        Vector3 moveVelocity;

        private void Update()
        {
            // Follow the lens with the highest priority.
            TransformProviderLens returnLens = null;
            foreach (TransformProviderLens lens in gameObject.GetComponents<TransformProviderLens>())
            {
                if (returnLens == null || lens.Priority > returnLens.Priority) returnLens = lens;
            }
            if (returnLens != null)
            {
                transform.position = Vector3.SmoothDamp(transform.position, returnLens.Target, ref moveVelocity, returnLens.SmoothTime);
            }
        }
    }
}
