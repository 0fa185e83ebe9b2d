using UnityEngine;

namespace drameRix
{
    // No config creates it: it is placed on the manager's object with its values set.
    public class TransparencyLens : MonoBehaviour
    {
        public int priority;
        public float alpha;
        public float smoothdamp;

        public int Priority { get { return priority; } }
        public float Alpha { get { return alpha; } }
        public float Smoothdamp { get { return smoothdamp; } }
    }
}
