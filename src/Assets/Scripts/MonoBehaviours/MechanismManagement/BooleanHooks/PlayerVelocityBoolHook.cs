/*
 * True whenever the tracked CharacterController has any non-zero velocity.
 */
using UnityEngine;

namespace drameRix
{
    public class PlayerVelocityBoolHook : MonoBehaviour, BooleanHookInterface
    {

        public CharacterController toTrack;

        public bool QueryHook()
        {
            return toTrack.velocity.magnitude > 0;
        }
    }
}
