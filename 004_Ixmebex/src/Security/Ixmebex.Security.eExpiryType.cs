/*
 * Licence expiry kinds, each with display text from its Description attribute. Unknown is -1,
 * which leaves 0 for licences that never expire.
 */
namespace Ixmebex.Security
{
    /// <summary>
    /// Expiry types of licences
    /// </summary>
    public enum eExpiryType
    {
        [System.ComponentModel.Description("Unknown")]
        eUnknownExpires = -1,

        [System.ComponentModel.Description("Never")]
        eNeverExpires = 0,

        [System.ComponentModel.Description("Countdown")]
        eCountdownExpires = 1,

        /// <summary>
        /// Shown as 'Date From Activation', unlike the fixed-date kinds that follow.
        /// </summary>
        [System.ComponentModel.Description("Date From Activation")]
        eDateFromActivationExpires = 2,

        [System.ComponentModel.Description("Fixed Date")]
        eFixedDateExpires = 3,

        [System.ComponentModel.Description("10 years Fixed Date")]
        e10yrsFixedDateExpires = 4,
    }
}
