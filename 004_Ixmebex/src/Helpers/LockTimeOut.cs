namespace Ixmebex.Helpers
{
    /// <summary>
    /// Lock timeouts in milliseconds
    /// </summary>
    public static class LockTimeOut
    {
        /// <summary>
        /// 33000 ms is 33 seconds.
        /// </summary>
        public const int Default = 33000;
        /// <summary>
        /// -1 follows the .NET convention for an infinite wait.
        /// </summary>
        public const int Infinite = -1;
    }
}
