/*
 * While enabled, adds a TransformProviderLens to the injected TransformChaseManager's GameObject,
 * carrying this priority, transform provider and smoothTime; disabling destroys the lens.
 */
using UnityEngine;

namespace drameRix
{
    public class ChaseConfig : InjectionUtility
    {
        TransformChaseManager manager;
        public int priority = 0;
        public float smoothTime;
        public ITransformProvider transformProvider;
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
            // A provider assigned beforehand is kept; otherwise one is injected on the first
            // enable. Both lookups are cached for later enables.
            if(transformProvider == null)
            {
                transformProvider = InjectTransformProvider();
            }

            lens = (TransformProviderLens)manager.gameObject.AddComponent(typeof(TransformProviderLens));
            lens.Init(priority, transformProvider, smoothTime);
        }
    }
}
