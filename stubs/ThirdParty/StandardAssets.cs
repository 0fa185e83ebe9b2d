// Stand-in for Unity's Standard Assets (FirstPersonController, and the legacy MouseLook script),
// not the assets themselves: the controller keeps the settings src/ gives it for the host to
// read; MouseLook turns its transform with the mouse axes. See README.md.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        Vector2 lookSpeed = new Vector2(2f, 2f);

        public bool MovementEnabled { get; private set; } = true;
        public float Gravity { get; private set; }
        public float Drag { get; private set; }
        public bool DoubleJump { get; private set; }

        public Vector2 GetLookSpeed() { return lookSpeed; }
        public void SetLookSpeed(Vector2 speed) { lookSpeed = speed; }
        public void SetMovementEnabled(bool enabled) { MovementEnabled = enabled; }
        public void SetGravity(float gravityModifier) { Gravity = gravityModifier; }
        public void SetDrag(float drag) { Drag = drag; }
        public void SetDoubleJump(bool enabled) { DoubleJump = enabled; }
    }
}

public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15f;
    public float sensitivityY = 15f;

    void Update()
    {
        transform.localEulerAngles += new Vector3(-Input.GetAxis("Mouse Y") * sensitivityY, Input.GetAxis("Mouse X") * sensitivityX, 0f);
    }
}
