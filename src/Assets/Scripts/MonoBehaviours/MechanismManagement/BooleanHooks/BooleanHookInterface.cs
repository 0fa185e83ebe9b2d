/*
 * A true-or-false condition that mechanism components read through QueryHook.
 */
namespace drameRix
{
    public interface BooleanHookInterface
    {
        bool QueryHook();
    }
}
