/*
 * True while the first object tagged Player, found at Start, lies within isWithinDistance of this
 * object.
 */
using UnityEngine;

namespace drameRix
{
    public class PlayerDistanceBoolHook : MonoBehaviour, BooleanHookInterface
    {
        GameObject playerBody;
        public float isWithinDistance = 50;
        // Use this for initialization
        void Start()
        {
            playerBody = GameObject.FindGameObjectWithTag("Player");
        }

        public bool QueryHook()
        {
            // The boundary is included: with 50, a player exactly 50 units away still counts.
            return (Vector3.Distance(playerBody.transform.position, transform.position) <= isWithinDistance);
        }

        public void AttemptToRectifyHook()
        {

        }
    }
}
