namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with 1Nav
    /// </summary>
    public enum eTELDETRAProductType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        UnknownTELDETRAProduct = 0,

        /// <summary>
        /// Janus
        /// </summary>
        [System.ComponentModel.Description("Janus")]
        TELDETRAPostProcessing = 1,

        /// <summary>
        /// Sprint
        /// </summary>
        [System.ComponentModel.Description("SPRINT")]
        SPRINT = 2,
    }
}
