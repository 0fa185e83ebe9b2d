/*
 * While enabled, requests a MovementLens from the FPSControllerManager found through
 * InjectFromController and sets its look and move flags. Disabling calls Finish on that lens
 * instead of destroying a component.
 */
using drameRix;
using UnityEngine;

public class MovementConfig : InjectionUtility
{
    FPSControllerManager manager;
    public int priority = 0;
    public bool canLook = false;
    public bool canMove = false;
    MovementLens lens;

    private void OnDisable()
    {
        if (lens != null)
        {
            lens.Finish();
        }
    }

    private void OnEnable()
    {
        if (manager == null)
        {
            manager = this.InjectFromController<FPSControllerManager>();
        }

        lens = manager.RequestLens(priority);

        lens.canLook = canLook;
        lens.canMove = canMove;
        lens.FlagAsModified();
    }
}
