/*
 * Calls Activate on each Operation component on this GameObject, in GetComponents order.
 */
using UnityEngine;

namespace drameRix
{
    public class Trigger : MonoBehaviour
    {
        public void ActivateOperations()
        {
            foreach(Operation op in gameObject.GetComponents<Operation>())
            {
                op.Activate();
            }
        }
    }
}
