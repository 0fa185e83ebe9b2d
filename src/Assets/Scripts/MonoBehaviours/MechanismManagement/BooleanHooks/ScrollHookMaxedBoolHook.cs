/*
 * True only when the scroll hook on this GameObject reports exactly 1; a value such as 0.999
 * returns false.
 */
using UnityEngine;

namespace drameRix
{
    public class ScrollHookMaxedBoolHook : MonoBehaviour, BooleanHookInterface
    {
        ScrollHookInterface scrollHook;

        void Start()
        {
            scrollHook = gameObject.GetComponent<ScrollHookInterface>();
        }

        public bool QueryHook()
        {
            return (scrollHook.QueryScroll() == 1);
        }
    }
}
