/*
 * Sentinel product variants, each with display text from its Description attribute. Unknown is -1,
 * so the default value 0 is the standard Sentinel.
 */
namespace Ixmebex.Security
{
    public enum eSentinelProduct
    {
        [System.ComponentModel.Description("Unknown")]
        eUnknownSentinelProduct = -1,

        [System.ComponentModel.Description("Standard Sentinel")]
        eStandardSentinel = 0,

        [System.ComponentModel.Description("Standard Vigilant FLS")]
        eStandardVigilantFLS = 1,

        /// <summary>
        /// Shown as 'Combined NOAS/Sentinel'.
        /// </summary>
        [System.ComponentModel.Description("Combined NOAS/Sentinel")]
        eCombinedNOASSentinel = 2,

        [System.ComponentModel.Description("Sentry")]
        eSentry = 3,

        /// <summary>
        /// SENTINEL - XF Variant
        /// </summary>
        [System.ComponentModel.Description("Sentinel XF")]
        eSentinelXF = 4,

        /// <summary>
        /// Custom, value 5, is the highest named variant.
        /// </summary>
        [System.ComponentModel.Description("Custom")]
        eCustom = 5
    }
}
