namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with ViewPoint
    /// </summary>
    public enum e4DNavProductType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        Unknown4DNavProduct = 0,

        /// <summary>
        /// Master ViewPoint
        /// </summary>
        [System.ComponentModel.Description("Viewpoint Master")]
        Master4DNav = 1,

        /// <summary>
        /// Remote ViewPoint
        /// </summary>
        [System.ComponentModel.Description("Viewpoint Remote")]
        Remote4DNav = 2,

        /// <summary>
        /// Wellhead Fatigue Monitoring
        /// </summary>
        [System.ComponentModel.Description("Wellhead Fatigue Monitoring")]
        WellheadFatigueMonitoring = 3
    }
}
