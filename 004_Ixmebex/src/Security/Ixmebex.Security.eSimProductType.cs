/*
 * Simulator product kinds with display names from Description. Zero is unknown.
 */
namespace Ixmebex.Security
{
    public enum eSimProductType
    {
        [System.ComponentModel.Description("Unknown")]
        UnknownSimulatorProduct= 0,

        /// <summary>
        /// Shown as '6G Simulator', not by the member name.
        /// </summary>
        [System.ComponentModel.Description("6G Simulator")]
        Ixmebex6GSim = 1,

        [System.ComponentModel.Description("SFA Simulator")]
        SFASim = 2,

        [System.ComponentModel.Description("USBL Simulator")]
        USBLSim = 3
    }
}
