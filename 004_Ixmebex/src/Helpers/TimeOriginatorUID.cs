namespace Ixmebex.Helpers
{
    /// <summary>
    /// The underlying type is long, with -1 marking an invalid origin. InstrumentTime and
    /// PCInstrumentTime use the TIMEORIGINATOR_ names.
    /// </summary>
    public enum TimeOriginatorUID : long
    {
        /// <summary>
        /// -1 marks an invalid origin.
        /// </summary>
        Invalid = -1,
        UTC = 0,
        PC = 1,
        TIMEORIGINATOR_NOTSCANHEAD = Invalid,
        TIMEORIGINATOR_PC = PC,
    }
}
