/*
 * True while an injected scroll hook's value lies strictly between min and max.
 */
using UnityEngine;

namespace drameRix
{
    public class ScrollHookInRangeBoolHook : InjectionUtility, BooleanHookInterface
    {
        ScrollHookInterface scrollHook;
        public float min = 0.1f;
        public float max = 0.5f;

        public void AttemptToRectifyHook()
        {

        }

        public bool QueryHook()
        {
            // The hook is injected on the first query. Both bounds are exclusive, so with the
            // defaults 0.1 and 0.5 return false.
            if (scrollHook == null) { scrollHook = InjectScrollHook(); }
            float result = scrollHook.QueryScroll();
            if ((result > min) && (result < max))
            {
                return true;
            }

            return false;
        }
    }
}
