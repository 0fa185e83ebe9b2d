/*
 * A boolean hook that player interaction switches on. Interacting again turns it off if
 * interactionCancels is set, and holding Cancel turns it off if cancelCancels is set.
 */
using UnityEngine;

namespace drameRix
{
    public class InteractionLockHook : MonoBehaviour, BooleanHookInterface, InteractionInterface
    {
        public bool interactionCancels;
        public bool cancelCancels;
        private bool currentState;

        void Start()
        {
            currentState = false;
        }

        private void Update()
        {
            // Checked every frame, so holding Cancel at any point clears the state.
            if (currentState && cancelCancels && Input.GetButton("Cancel"))
            {
                currentState = false;
            }
        }

        public bool QueryHook()
        {
            return currentState;
        }

        public void AttemptToRectifyHook()
        {

        }

        public void Interact(RaycastHit hit)
        {
            // Without interactionCancels, repeated interactions leave the state true.
            if(currentState && interactionCancels)
            {
                currentState = false;
            }
            else
            {
                currentState = true;
            }
        }
    }
}
