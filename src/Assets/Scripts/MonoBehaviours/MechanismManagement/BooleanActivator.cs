/*
 * Each frame, sets toActivate active exactly when the BooleanHookInterface on this GameObject
 * returns true.
 */
using UnityEngine;

namespace drameRix
{
    public class BooleanActivator : MonoBehaviour
    {
        BooleanHookInterface booleanHook;
        public GameObject toActivate;

        private void Start()
        {
            booleanHook = gameObject.GetComponent<BooleanHookInterface>();
        }

        private void Update()
        {
            toActivate.SetActive(booleanHook.QueryHook());
        }
    }
}
