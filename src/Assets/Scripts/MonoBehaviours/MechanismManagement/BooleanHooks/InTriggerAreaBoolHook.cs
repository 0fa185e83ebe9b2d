/*
 * Reports true while a matching collider is inside this trigger: entering sets the flag and
 * leaving clears it.
 */
using UnityEngine;

namespace drameRix
{
    public class InTriggerAreaBoolHook : MonoBehaviour, BooleanHookInterface
    {
        bool boolHook;
        public string objectName;

        void OnTriggerEnter(Collider other)
        {
            // An empty objectName matches every collider; otherwise the collider's name must match
            // exactly.
            if (objectName.Length == 0 || other.name == objectName)
            {
                boolHook = true;
            }
        }

        void OnTriggerExit(Collider other)
        {
            if (objectName.Length == 0 || other.name == objectName)
            {
                boolHook = false;
            }
        }

        public bool QueryHook()
        {
            return boolHook;
        }
    }
}
