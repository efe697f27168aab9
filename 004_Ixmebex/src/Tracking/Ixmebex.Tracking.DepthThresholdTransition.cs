namespace Ixmebex.Tracking
{
    /// <summary>
    /// An enum used to specify the transition direction of a depth threshold alarm.
    /// </summary>
    public enum DepthThresholdTransition : byte
    {
        /// <summary>
        /// Byte backed with no zero member, so a default value is neither transition. The
        /// description completes an alarm sentence.
        /// </summary>
        [System.ComponentModel.Description("rises above")]
        Rising = 1,  // depth threshold has consistently been above depth threshold value for a period of time

        /// <summary>
        /// Fires on the change from above to below.
        /// </summary>
        [System.ComponentModel.Description("falls below")]
        Falling = 2  // depth threshold has changed from consistently above to consistently below
    }
}
