/*
 * Spawns ripplePrefab at the x and z of the position transform but at this object's own height.
 * Spawns are spaced by random intervals between minTimeBetween and maxTimeBetween seconds and
 * happen only while every BooleanHookInterface on this GameObject returns true.
 */
using UnityEngine;

namespace drameRix
{
    public class RippleManager : MonoBehaviour
    {
        public GameObject ripplePrefab;
        public Transform position;
        float timer;
        BooleanHookInterface[] booleanHooks;
        public float minTimeBetween = 1.0f;
        public float maxTimeBetween = 1.5f;

        private void Start()
        {
            timer = Random.Range(minTimeBetween, maxTimeBetween);
            booleanHooks = gameObject.GetComponents<BooleanHookInterface>();
        }

        private void OnEnable()
        {
            // Re-enabling clears the timer, so a ripple can spawn on the first frame the hooks
            // allow.
            timer = 0;
        }
        void Update()
        {
            timer -= Time.deltaTime;
            if (QueryAllHooks() && timer < 0)
            {
                GameObject ripple = Instantiate(ripplePrefab);
                ripple.transform.position = new Vector3(position.position.x, transform.position.y, position.position.z);
                timer = Random.Range(minTimeBetween, maxTimeBetween);
            }
        }


        bool QueryAllHooks()
        {
            bool result = true;
            foreach (BooleanHookInterface hook in booleanHooks)
            {
                // With no hooks the result stays true; && stops querying once any hook returns
                // false.
                result = result && hook.QueryHook();
            }
            return result;
        }
    }

}
