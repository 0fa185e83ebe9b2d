// A request on a manager, held in its LensCollection; the manager applies the one of highest priority.
public class Lens
{
    internal System.Action modified;
    internal System.Action finished;

    public int Priority { get; internal set; }

    public void FlagAsModified()
    {
        modified();
    }

    public void Finish()
    {
        finished();
    }
}
