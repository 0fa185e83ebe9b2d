/*
 * Offers this object as a chase target for the injected TransformChaseManager. While enabled, it
 * adds a TransformProviderLens that names this component as the provider, and disabling destroys
 * the lens. GetTransform and Offset give readers of the lens this transform and the inspector
 * offset.
 */
using UnityEngine;

namespace drameRix
{
    public class ITransformChaseConfig : InjectionUtility, ITransformProvider
    {
        TransformChaseManager manager;
        public Vector3 offset;
        public int priority = 0;
        public float smoothTime;
        TransformProviderLens lens;

        private void OnDisable()
        {
            if (lens != null)
            {
                Destroy(lens);
            }
        }

        private void OnEnable()
        {
            if (manager == null)
            {
                manager = InjectChaseManager();
            }
            
            lens = (TransformProviderLens)manager.gameObject.AddComponent(typeof(TransformProviderLens));
            lens.Init(priority, this, smoothTime);
        }

        public Transform GetTransform()
        {
            return transform;
        }

        public Vector3 Offset
        {
            get
            {
                return offset;
            }
        }
    }
}
