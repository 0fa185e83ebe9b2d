/*
 * Latches true when a collision starts with an object tagged Player. Nothing sets it back to false
 * afterward, because Start runs only once per component.
 */
using UnityEngine;

namespace drameRix
{
    public class HasCollidedBoolHook : MonoBehaviour, BooleanHookInterface
    {
        private bool collided;

        private void Start()
        {
            collided = false;
        }

        void OnCollisionEnter(Collision other)
        {
            Debug.Log("Hi");
            if (other.gameObject.tag == "Player")
            {
                collided = true;
            }
        }

        public bool QueryHook()
        {
            return collided;
        }

        public void AttemptToRectifyHook()
        {

        }
    }
}
