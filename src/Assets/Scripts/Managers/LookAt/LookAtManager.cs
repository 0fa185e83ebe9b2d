/*
 * Each frame turns its object toward the Target of the highest-priority TransformProviderLens on
 * it, smoothing each Euler angle separately with its own stored velocity.
 */
using UnityEngine;

namespace drameRix
{
    public class LookAtManager : MonoBehaviour
    {
        float rotationalVelocityX;
        float rotationalVelocityY;
        float rotationalVelocityZ;

        private void Update()
        {
            // Turn toward the lens with the highest priority.
            TransformProviderLens returnLens = TransformProviderLens.Highest(gameObject);
            // Skipped when the target sits exactly on the object's position, where LookRotation
            // would get a zero direction.
            if (returnLens != null && returnLens.Target != transform.position)
            {
                Vector3 to = Quaternion.LookRotation(returnLens.Target - transform.position).eulerAngles;
                Vector3 from = transform.eulerAngles;
                // SmoothDampAngle wraps at 360, so an angle going from 350 to 10 moves 20 degrees,
                // not 340.
                transform.rotation = Quaternion.Euler(new Vector3(Mathf.SmoothDampAngle(from.x, to.x, ref rotationalVelocityX, returnLens.SmoothTime), Mathf.SmoothDampAngle(from.y, to.y, ref rotationalVelocityY, returnLens.SmoothTime), Mathf.SmoothDampAngle(from.z, to.z, ref rotationalVelocityZ, returnLens.SmoothTime)));
            }
        }
    }
}
