/*
 * Hands out MovementLens requests and, whenever the lens set changes, applies the highest-priority
 * lens's move and look permissions to the FirstPersonController. Init is lazy, so RequestLens
 * still works when another component's OnEnable runs before this Start. The look speed read in
 * Init is the default that is restored whenever looking is allowed again.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class FPSControllerManager : MonoBehaviour
{
    FirstPersonController controller;
    LensCollection<MovementLens> movementLenses;
    bool hasInit = false;
    Vector2 defaultCameraLook;

    private void Start()
    {
        if (!hasInit) Init();
    }

    void Init()
    {
        controller = gameObject.GetComponent<FirstPersonController>();
        movementLenses = new LensCollection<MovementLens>();
        defaultCameraLook = controller.GetLookSpeed();
        movementLenses.OnChange += MovementLenses_OnChange;
        hasInit = true;
    }

    private void MovementLenses_OnChange()
    {
        if (movementLenses.HasLenses)
        {
            controller.SetMovementEnabled(movementLenses.HighestPriority.canMove);
            if (movementLenses.HighestPriority.canLook)
            {
                controller.SetLookSpeed(defaultCameraLook);
            }
            else
            {
                // A zero look speed freezes the view but leaves the stored default untouched.
                controller.SetLookSpeed(Vector2.zero);
            }
        }
        else
        {
            controller.SetMovementEnabled(true);
            controller.SetLookSpeed(defaultCameraLook);
        }
    }

    public MovementLens RequestLens(int priority)
    {
        if (!hasInit) Init();
        return movementLenses.RequestLens(priority);
    }

}
