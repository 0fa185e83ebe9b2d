/*
 * While enabled, adds a MouseLockLens with this priority and isLocked flag to the injected
 * MouseLockManager's GameObject, and destroys it when disabled.
 */
using UnityEngine;

namespace drameRix
{
    public class MouseLockConfig : InjectionUtility
    {
        MouseLockManager manager;
        public int priority = 0;
        public bool isLocked = false;
        MouseLockLens lens;

        private void Start()
        {
            manager = InjectMouseLockManager();
        }

        private void OnDisable()
        {
            if (lens != null)
            {
                Destroy(lens);
            }
        }

        private void OnEnable()
        {
            // OnEnable runs before Start on first activation, so the manager may not be injected
            // yet.
            if (manager == null)
            {
                manager = InjectMouseLockManager();
            }

            lens = (MouseLockLens)manager.gameObject.AddComponent(typeof(MouseLockLens));
            lens.Init(priority, isLocked);

        }
    }
}
