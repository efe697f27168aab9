/// <summary>
/// Enumeration defining values of the counter categories.
/// Values are defined to directly match the database values for the DiagnosticCategory table
/// </summary>
namespace Ixmebex.UsageCounters
{
    /// <summary>
    /// enumeration of the various counter categories
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// Values must match the DiagnosticCategory table; never renumber or reuse a value.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Generic event category, apart from the specific counters below.
        /// </summary>
        Event   = 1,

        //---------------------
        // Core Event Counters
        //---------------------
        TransceiverDBVSpanExceeds15dB = 2,
        /// <summary>
        /// Core counters take 2 to 14; new core counters cannot go here without clashing with the
        /// deployment range.
        /// </summary>
        TransceiverReset              = 3,
        LostConnections               = 4,
        ReConnections                 = 5,
        AcousticRanges                = 6,
        AcousticRangesFailed          = 7,
        TelemetryCommands             = 8,
        TelemetryCommandsFailed       = 9,
        UntrappedExceptions           = 10,
        UserStartup                   = 11,
        UserShutdown                  = 12,
        /// <summary>
        /// Counted in minutes, not occurrences.
        /// </summary>
        TotalRunTimeMinutes           = 13,
        /// <summary>
        /// Counted in minutes of tracking.
        /// </summary>
        TotalTrackingTimeMinutes      = 14,

        //---------------------------
        // Deployment Event Counters
        //---------------------------
        DeploymentMachineUp              = 15,
        /// <summary>
        /// Deployment counters take 15 to 24; each action has a matching Failed counter ten values
        /// later.
        /// </summary>
        DeploymentMachineDown            = 16,
        DeploymentMachineOpenValve       = 17,
        DeploymentMachineCloseValve      = 18,
        DeploymentAllOutputsOff          = 19,
        /// <summary>
        /// Failed counterpart of DeploymentMachineUp, value 15 plus 5.
        /// </summary>
        DeploymentMachineUpFailed        = 20,
        DeploymentMachineDownFailed      = 21,
        DeploymentMachineOpenValveFailed = 22,
        DeploymentMachineCloseValveFailed= 23,
        /// <summary>
        /// Last value; extend after 24 to keep the table mapping.
        /// </summary>
        DeploymentAllOutputsOffFailed    = 24
    }
}
