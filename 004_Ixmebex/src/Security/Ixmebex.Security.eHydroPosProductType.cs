namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with HydroPos
    /// </summary>
    public enum eHydroPosProductType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        UnknownHydroPosProduct = 0,

        /// <summary>
        /// HydroPos
        /// </summary>
        [System.ComponentModel.Description("HydroPos")]
        HydroPos = 1,
    }
}
