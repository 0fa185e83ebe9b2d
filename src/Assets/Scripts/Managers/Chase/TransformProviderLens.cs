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

        public Vector3 Target
        {
            get { return Provider.GetTransform().position + Provider.Offset; }
        }
    }
}
