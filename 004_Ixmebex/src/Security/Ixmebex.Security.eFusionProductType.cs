namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with Fusion
    /// </summary>
    public enum eFusionProductType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Demo")]
        UnknownFusionProduct = 0,

        /// <summary>
        /// Fusion LBL
        /// </summary>
        [System.ComponentModel.Description("Fusion LBL")]
        FusionLBL = 1,

        /// <summary>
        /// Fusion Navigation
        /// </summary>
        [System.ComponentModel.Description("Fusion Navigation")]
        FusionNavigation = 2,

        /// <summary>
        /// Fusion Office
        /// </summary>
        [System.ComponentModel.Description("Fusion Office")]
        FusionOffice = 3,

        /// <summary>
        /// Pharos
        /// </summary>
        [System.ComponentModel.Description("Pharos")]
        Pharos = 4,


        /// <summary>
        /// StarFIX.Acoustics
        /// </summary>
        [System.ComponentModel.Description("Starfix.Acoustics")]
        StarfixAcoustics = 5,

        /// <summary>
        /// StarFIX.Acoustics Navigation
        /// </summary>
        [System.ComponentModel.Description("Starfix.Acoustics Navigation")]
        StarfixAcousticsNavigation = 6,

        /// <summary>
        /// StarFIX.Acoustics Office
        /// </summary>
        [System.ComponentModel.Description("Starfix.Acoustics Office")]
        StarfixAcousticsOffice = 7
    }
}
