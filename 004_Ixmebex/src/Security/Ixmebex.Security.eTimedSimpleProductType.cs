namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with Timed Simple licences
    /// </summary>
    public enum eTimedSimpleProductType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        UnknownTimedSimpleProduct = 0,

        /// <summary>
        /// SE46 Service
        /// </summary>
        [System.ComponentModel.Description("SE46 Service Key")]
        SE46ServiceKey = 1,

        /// <summary>
        /// SST Battery Test Jig
        /// </summary>
        [System.ComponentModel.Description("SST Battery Test Jig")]
        SSTBatteryTestJig = 2,

    }
}
