/*
 * Byte-backed states of dual-redundant operation, numbered implicitly from Unknown as 0 to
 * NotDualRedundant as 8. Inserting a member renumbers every member after it.
 */
namespace Ixmebex.SystemManager
{
    /// <summary>
    /// The values for dual redundant state.
    /// </summary>
    public enum DualRedundantState : byte
    {
        /// <summary>
        /// The unknown state is shown as 'Dual Redundant Waiting'.
        /// </summary>
        [System.ComponentModel.Description("Dual Redundant Waiting")]
        Unknown,

        [System.ComponentModel.Description("Dual Redundant Starting")]
        StartUp,

        [System.ComponentModel.Description("Becoming Slave")]
        PreparingToBecomeSlave,

        [System.ComponentModel.Description("SLAVE")]
        Slave,

        [System.ComponentModel.Description("Becoming Master")]
        WaitingToBecomeMaster,

        [System.ComponentModel.Description("MASTER")]
        Master,

        [System.ComponentModel.Description("Dual Redundant Stopping")]
        Stopping,

        [System.ComponentModel.Description("Independent")]
        DualIndependent,

        /// <summary>
        /// The Description is empty, so this state is shown with no text.
        /// </summary>
        [System.ComponentModel.Description("")]
        NotDualRedundant
    }
}
