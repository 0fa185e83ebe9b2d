/*
 * Each frame, copies an injected boolean hook's value into the Animator bool named boolName, but
 * only while the Animator is active and enabled.
 */
using UnityEngine;

namespace drameRix
{
    public class BooleanAnimationActivator : InjectionUtility
    {
        BooleanHookInterface booleanHook;
        public Animator anim;
        public string boolName;

        private void Start()
        {
            booleanHook = InjectBooleanHook();
        }

        private void Update()
        {
            if (anim.isActiveAndEnabled)
            {
                anim.SetBool(boolName, booleanHook.QueryHook());
            }
        }
    }
}
