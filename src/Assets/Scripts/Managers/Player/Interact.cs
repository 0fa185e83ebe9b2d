/*
 * When the Interact button is pressed, casts a ray from this camera through the mouse position, up
 * to 3 units long. It hands the hit to the first InteractionInterface found on the hit collider or
 * on any of its ancestors.
 */
using UnityEngine;

namespace drameRix
{
    public class Interact : MonoBehaviour
    {
        Camera cam;
        int interactionLayerMask;

        private void Start()
        {
            // The mask has only bit 10 set, so the raycast considers colliders on layer 10 alone.
            interactionLayerMask = (1 << 10);
            cam = gameObject.GetComponent<Camera>();
        }

        private void Update()
        {
            if (Input.GetButtonDown("Interact"))
            {
                RaycastHit hit = new RaycastHit();
                if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, 3, interactionLayerMask))
                {
                    InteractionInterface interaction = FindInteractionOn(hit.collider.transform);
                    if (interaction != null) interaction.Interact(hit);
                }
            }
        }

        InteractionInterface FindInteractionOn(Transform thisObject)
        {
            if (thisObject == null) return null;

            InteractionInterface result = thisObject.GetComponent<InteractionInterface>();
            if (result != null)
            {
                return result;
            }
            // Climbs toward the root; stepping past the root gives a null parent, which ends the
            // search with null.
            return FindInteractionOn(thisObject.parent);
        }
    }
}
