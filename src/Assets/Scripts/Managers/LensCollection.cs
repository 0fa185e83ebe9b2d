/*
 * Keeps the live lenses of one type, each created by RequestLens with callbacks into this
 * collection; FlagAsModified raises OnChange, and Finish removes the lens and then raises it, so a
 * listener can reread HighestPriority.
 */
using System.Collections.Generic;

public class LensCollection<T> where T : Lens, new()
{
    readonly List<T> lenses = new List<T>();

    public event System.Action OnChange;

    public T RequestLens(int priority)
    {
        T lens = new T();
        lens.Priority = priority;
        lens.modified = RaiseChange;
        // Finishing a lens twice leaves the list unchanged the second time, but OnChange still
        // fires again.
        lens.finished = () => { lenses.Remove(lens); RaiseChange(); };
        lenses.Add(lens);
        return lens;
    }

    public bool HasLenses
    {
        get { return lenses.Count > 0; }
    }

    // Of equal priorities, the latest requested.
    public T HighestPriority
    {
        get
        {
            T highest = null;
            foreach (T lens in lenses)
            {
                if (highest == null || lens.Priority >= highest.Priority) highest = lens;
            }
            return highest;
        }
    }

    void RaiseChange()
    {
        if (OnChange != null) OnChange();
    }
}
