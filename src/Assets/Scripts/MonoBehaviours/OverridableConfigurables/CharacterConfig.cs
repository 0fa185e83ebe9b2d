/*
 * While enabled, attaches a CharacterMovementLens with this priority and isActive flag to the
 * object tagged Player, and removes it when disabled.
 */
using UnityEngine;

namespace drameRix
{
    public class CharacterConfig : MonoBehaviour
    {
        CharacterMovementLens lens;
        GameObject playerBody;
        public int priority = 0;
        public bool isActive;

        private void OnDisable()
        {
            if (lens != null)
            {
                Destroy(lens);
            }
        }

        private void Start()
        {
            
            playerBody = GameObject.FindGameObjectWithTag("Player");
        }

        private void OnEnable()
        {
            // OnEnable runs before Start on first activation, so the lookup is repeated here.
            if (playerBody == null)
            {
                playerBody = GameObject.FindGameObjectWithTag("Player");
            }
            lens = (CharacterMovementLens)playerBody.AddComponent(typeof(CharacterMovementLens));
            lens.Init(priority, isActive);
        }
    }
}
