/*
 * Each frame picks the highest-priority MouseLockLens on its object, the first one winning ties,
 * and either locks and hides the cursor or frees and shows it; with no lens the cursor is left as
 * it was.
 */
using UnityEngine;

namespace drameRix
{
    public class MouseLockManager : MonoBehaviour
    {
        private void Update()
        {
            // Lock the cursor as the lens with the highest priority says.
            MouseLockLens returnLens = null;
            foreach (MouseLockLens lens in gameObject.GetComponents<MouseLockLens>())
            {
                if (returnLens == null || lens.Priority > returnLens.Priority) returnLens = lens;
            }
            if (returnLens != null)
            {
                Screen.lockCursor = returnLens.IsLocked;
                Cursor.visible = !returnLens.IsLocked;
            }
        }
    }
}
