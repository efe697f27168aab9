using System;

namespace Ixmebex.Time
{
    /// <summary>
    /// Enum of the sources of the device time.
    /// </summary>
    public enum ETimeSource
    {
        /// <summary>
        /// No NSH, NSH OS Clock, or SNTP synchronisation has occurred.
        /// Use GPS referenced NSH time values
        /// </summary>
        SerialUTC = -2, // not currently used or available
        /// <summary>
        /// Negative so it cannot be taken for Internal at zero. Value 1 is unused; keep numbers
        /// fixed.
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// No NSH, NSH OS Clock, or SNTP synchronisation has occurred.
        /// Use the PC time.
        /// </summary>
        Internal = 0,
        /// <summary>
        /// NSH status has been set to use the sys clock of the NSH to provide the time of data logger clock. Clock was synchronised via NSH Time of Day at least once so is valid
        /// </summary>
        NSHwithTOD = 2,
        /// <summary>
        /// Clock is floating but QC keeps it alive in lieu of a GPS or NTP time feed. So we just use QC instead of PC Time
        /// </summary>
        NSH = 3,
        /// <summary>
        /// PC has been successfully synchronised to a NTP server at least once. This is as valid as GPS as the accuracy is claimed to be <1ms this is good enough for NSH that are claimed to be only <4ms accurate out of box.
        /// </summary>
        SNTP = 4
    }
}
