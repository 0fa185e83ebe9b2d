using UnityEngine;

namespace drameRix
{
    // Something a Trigger sets going.
    public abstract class Operation : MonoBehaviour
    {
        public abstract void Activate();
    }
}
