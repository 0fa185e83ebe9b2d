/*
 * Becomes true once timerTime seconds have passed since the component was last enabled; each
 * enable restarts the countdown.
 */
using UnityEngine;

namespace drameRix
{
    public class TimerBoolHook : MonoBehaviour, BooleanHookInterface
    {
        public float timerTime;
        private float timer;

        void OnEnable()
        {
            timer = timerTime;
        }

        void Update()
        {
            timer -= Time.deltaTime;
        }

        public bool QueryHook()
        {
            // A timerTime of 0 or less reads true immediately.
            return timer <= 0;
        }

        public void AttemptToRectifyHook()
        {

        }
    }
}
