namespace drameRix
{
    // A scroll value from 0 to 1.
    public interface ScrollHookInterface
    {
        /// <summary>
        /// Returns the current position in that range, read when called.
        /// </summary>
        float QueryScroll();
    }
}
