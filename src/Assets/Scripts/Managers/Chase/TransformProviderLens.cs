/*
 * A component carrying a priority, a position provider and a smoothing time; managers on the same
 * object call Highest to choose one lens and read its Target every frame.
 */
using UnityEngine;

namespace drameRix
{
    public class TransformProviderLens : MonoBehaviour
    {
        public int Priority { get; private set; }
        public ITransformProvider Provider { get; private set; }
        public float SmoothTime { get; private set; }

        public void Init(int priority, ITransformProvider provider, float smoothTime)
        {
            Priority = priority;
            Provider = provider;
            SmoothTime = smoothTime;
        }

        // The lens with the highest priority on a manager's object, or null.
        public static TransformProviderLens Highest(GameObject manager)
        {
            TransformProviderLens returnLens = null;
            foreach (TransformProviderLens lens in manager.GetComponents<TransformProviderLens>())
            {
                // The strict comparison keeps the first of equal priorities in GetComponents
                // order.
                if (returnLens == null || lens.Priority > returnLens.Priority) returnLens = lens;
            }
            return returnLens;
        }

        public Vector3 Target
        {
            // Recomputed on every read, so the target follows the provider as it moves.
            get { return Provider.GetTransform().position + Provider.Offset; }
        }
    }
}
