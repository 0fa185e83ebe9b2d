/// <summary>
/// A Lens carrying two flags: whether moving and whether looking are allowed.
/// </summary>
public class MovementLens : Lens
{
    public bool canMove;
    public bool canLook;
}
