namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with Proteus
    /// </summary>
    public enum eProteusProductType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        UnknownProteusProduct = 0,

        /// <summary>
        /// Value 1 under the Proteus map type; Fusion products under Fusion use their own enum.
        /// </summary>
        [System.ComponentModel.Description("Fusion2")]
        Fusion2 = 1
    }
}
