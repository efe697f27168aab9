/*
 * Byte-backed tracking state. Tracked and NotTracked are shown as 'On' and 'Off', and 0 is
 * unknown.
 */
namespace Ixmebex.Tracking
{
    /// <summary>
    /// State
    /// </summary>
    public enum State : byte
    {
        [System.ComponentModel.Description("Unknown")]
        Unknown = 0,

        [System.ComponentModel.Description("Off")]
        NotTracked = 1,

        [System.ComponentModel.Description("On")]
        Tracked = 2,
    }
}
