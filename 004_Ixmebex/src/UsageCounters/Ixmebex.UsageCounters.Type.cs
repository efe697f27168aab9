using System;

/// <summary>
/// Enumeration defining the counter types.
/// Values are defined to directly match the database values for the DiagnosticCounterType table
/// </summary>
namespace Ixmebex.UsageCounters
{
    /// <summary>
    /// enumeration of the various diagnostic counter types
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// Must match the DiagnosticCounterType table values.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Meaning follows the table row with the same number.
        /// </summary>
        Variable = 1,
        /// <summary>
        /// Keep this number in step with the table.
        /// </summary>
        Fixed = 2
    }
}
