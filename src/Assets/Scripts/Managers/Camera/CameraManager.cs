/*
 * Each physics step, picks the CameraPriorityLens on this GameObject with the highest Priority and
 * eases the transform toward that lens's configured position and rotation. The four velocity
 * fields carry SmoothDamp state from one step to the next, so they must persist between calls.
 * With no lens attached, the camera stays where it is.
 */
using UnityEngine;

namespace drameRix
{
    public class CameraManager : MonoBehaviour
    {
        /// <summary>
        /// Position velocity for Vector3.SmoothDamp; each rotation axis below keeps its own angle
        /// velocity.
        /// </summary>
        Vector3 moveVelocity;
        float rotationalVelocityX;
        float rotationalVelocityY;
        float rotationalVelocityZ;

        private void Start()
        {

        }

        private void FixedUpdate()
        {
            // Find the lens with the highest priority.
            CameraPriorityLens[] lenses = gameObject.GetComponents<CameraPriorityLens>();
            CameraPriorityLens returnLens = null;
            foreach (CameraPriorityLens lens in lenses)
            {
                if(returnLens == null)
                {
                    returnLens = lens;
                }
                // Strict greater-than keeps the first lens found on a tie; priorities 2, 5, 5
                // select the first 5.
                if(lens.Priority > returnLens.Priority)
                {
                    returnLens = lens;
                }
            }
            // Move to the lens based on its configuration.
            if(returnLens != null)
            {
                // Smooth time is speed / 10, so a speed of 5 gives 0.5 seconds of easing.
                transform.position = Vector3.SmoothDamp(transform.position, returnLens.Config.locationalInfo.position, ref moveVelocity, returnLens.Config.speed / 10);
                transform.rotation = Quaternion.Euler(new Vector3(Mathf.SmoothDampAngle(transform.eulerAngles.x, returnLens.Config.locationalInfo.eulerAngles.x, ref rotationalVelocityX, returnLens.Config.speed / 10), Mathf.SmoothDampAngle(transform.eulerAngles.y, returnLens.Config.locationalInfo.eulerAngles.y, ref rotationalVelocityY, returnLens.Config.speed / 10), Mathf.SmoothDampAngle(transform.eulerAngles.z, returnLens.Config.locationalInfo.eulerAngles.z, ref rotationalVelocityZ, returnLens.Config.speed / 10)));
            }

        }
    }
}
