namespace Ixmebex.Helpers
{
    /// <summary>
    /// The underlying type is long, with -1 marking an invalid origin.
    /// </summary>
    public enum TimeOriginator : long
    {
        /// <summary>
        /// -1 marks an invalid origin.
        /// </summary>
        Invalid = -1,
        UTC = 0,
        PC = 1,
    }
}
