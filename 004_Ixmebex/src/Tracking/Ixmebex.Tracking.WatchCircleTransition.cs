namespace Ixmebex.Tracking
{
    /// <summary>
    /// An enum used to specify a 'leaves' or 'enters' alarm.
    /// </summary>
    public enum WatchCircleTransition : byte
    {
        /// <summary>
        /// Byte backed with no zero member; the description completes an alarm phrase.
        /// </summary>
        [System.ComponentModel.Description("Leaves")]
        Leaves = 1,  // Trackable device has left the watch circle.

        /// <summary>
        /// Fires when the device comes inside the circle.
        /// </summary>
        [System.ComponentModel.Description("Enters")]
        Enters = 2  // Trackable device has entered the watch circle.
    }
}
