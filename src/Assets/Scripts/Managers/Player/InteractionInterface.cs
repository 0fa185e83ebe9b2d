/*
 * Something that reacts to an interaction, given the raycast hit that reached it.
 */
using UnityEngine;

namespace drameRix
{
    public interface InteractionInterface
    {
        void Interact(RaycastHit hit);
    }
}
