/*
 * While enabled, adds a DragLens with this priority, gravity modifier, drag and double-jump flag
 * to the GameObject named FPSController, and destroys it when disabled.
 */
using UnityEngine;

namespace drameRix
{
    public class DragConfig : InjectionUtility
    {
        public int priority = 0;
        public float gravityModifier;
        public float drag;
        
        public bool doubleJumpEnabled = false;

        GameObject manager;
        DragLens lens;

        private void OnDisable()
        {
            if (lens != null)
            {
                Destroy(lens);
            }
        }

        private void OnEnable()
        {
            // Looked up by name on every enable rather than cached.
            manager = GameObject.Find("FPSController");
            lens = (DragLens)manager.AddComponent(typeof(DragLens));
            lens.Init(priority, gravityModifier, drag, doubleJumpEnabled);
        }
    }
}
