/*
 * While enabled, adds a CameraPriorityLens with this config and priority to the object tagged
 * MainCamera. Disabling destroys that lens again.
 */
using UnityEngine;

namespace drameRix
{
    public class CameraConfig : MonoBehaviour
    {
        public CameraConfigurable config;
        public int priority = 0;
        CameraPriorityLens lens;
        GameObject playerCamera;

        private void Start()
        {
            
            playerCamera = GameObject.FindGameObjectWithTag("MainCamera");
        }

        private void OnDisable()
        {
            if (lens != null)
            {
                Destroy(lens);
            }
        }

        private void OnEnable()
        {

            // OnEnable runs before Start on first activation, so the camera is looked up here as
            // well.
            if (playerCamera == null)
            {
                playerCamera = GameObject.FindGameObjectWithTag("MainCamera");
            }
            lens = (CameraPriorityLens)playerCamera.AddComponent(typeof(CameraPriorityLens));
            lens.Init(priority, config);
        }
    }
}
