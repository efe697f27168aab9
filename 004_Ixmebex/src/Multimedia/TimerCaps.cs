namespace Multimedia
{
    /// <summary>
    /// Minimum and maximum timer periods
    /// </summary>
    public struct TimerCaps
    {
        /// <summary>
        /// Lower bound of the timer period.
        /// </summary>
        public int periodMin;
        public int periodMax;
    }
}
