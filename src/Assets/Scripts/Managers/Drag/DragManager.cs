/*
 * Each frame, pushes the gravity modifier, drag and double-jump flag of the winning DragLens into
 * the FirstPersonController on this GameObject. With no DragLens present, the controller keeps its
 * last settings.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

namespace drameRix
{
    public class DragManager : MonoBehaviour
    {
        FirstPersonController controller;

        private void Start()
        {
            controller = gameObject.GetComponent<FirstPersonController>();
        }

        private void Update()
        {

            DragLens[] lenses = gameObject.GetComponents<DragLens>();
            DragLens returnLens = null;
            foreach (DragLens lens in lenses)
            {
                // Using >= means the later lens in GetComponents order wins a priority tie, unlike
                // the strict > in the other lens managers.
                if (returnLens == null || lens.Priority >= returnLens.Priority)
                {
                    returnLens = lens;
                }
            }
            if (returnLens == null) return;
            controller.SetGravity(returnLens.GravityModifier);
            controller.SetDrag(returnLens.Drag);
            controller.SetDoubleJump(returnLens.DoubleJumpEnabled);
        }
    }
}
