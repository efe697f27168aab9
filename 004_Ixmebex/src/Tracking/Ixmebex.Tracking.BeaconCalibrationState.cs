/*
 * Byte-backed calibration states. No member has the value 0, which is the default of the enum.
 */
namespace Ixmebex.Tracking
{
    /// <summary>
    /// BeaconCalibration state
    /// </summary>
    public enum BeaconCalibrationState : byte
    {
        [System.ComponentModel.Description("Fixed")]
        Fixed = 1,

        [System.ComponentModel.Description("Calibrating")]
        Calibrating = 2
    }
}
