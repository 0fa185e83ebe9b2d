/*
 * Each frame, sets toDeactivate active exactly when the BooleanHookInterface on this GameObject
 * returns false, the inverse of BooleanActivator.
 */
using UnityEngine;

namespace drameRix
{
    public class BooleanDeactivator : MonoBehaviour
    {
        BooleanHookInterface booleanHook;
        public GameObject toDeactivate;

        private void Start()
        {
            booleanHook = gameObject.GetComponent<BooleanHookInterface>();
        }

        private void Update()
        {
            toDeactivate.SetActive(!booleanHook.QueryHook());
        }
    }
}
