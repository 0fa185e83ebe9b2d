/*
 * While enabled, adds a TransformProviderLens to the injected LookAtManager's GameObject, with an
 * injected transform provider, this priority and smoothTime; disabling destroys the lens. The
 * manager and provider are injected once and reused on later enables.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace drameRix
{
    public class LookAtConfig : InjectionUtility
    {
        LookAtManager manager;
        public int priority = 0;
        ITransformProvider transformProvider;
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
                manager = InjectLookAtManager();
            }
            if (transformProvider == null)
            {
                transformProvider = InjectTransformProvider();
            }
            lens = (TransformProviderLens)manager.gameObject.AddComponent(typeof(TransformProviderLens));
            lens.Init(priority, transformProvider, smoothTime);

        }
    }
}
