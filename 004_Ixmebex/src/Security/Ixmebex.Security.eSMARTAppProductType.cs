namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with SMART Application
    /// </summary>
    public enum eSMARTAppProductType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        UnknownSMARTProduct = 0,

        /// <summary>
        /// SMART Tension Monitor
        /// </summary>
        [System.ComponentModel.Description("Tension Monitor")]
        TensionMonitor = 1,

        /// <summary>
        /// SMART Monitor 3
        /// </summary>
        [System.ComponentModel.Description("Smart Monitor 3")]
        SmartMonitor3 = 2
    }
}
