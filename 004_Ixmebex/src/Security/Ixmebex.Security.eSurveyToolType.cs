namespace Ixmebex.Security
{
    /// <summary>
    /// Tools that are under survey tools
    /// </summary>
    public enum eSurveyToolType
    {
        /// <summary>
        /// Unknown product type
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        UnknownSurveyTool = 0,

        /// <summary>
        /// USBL System Error
        /// </summary>
        [System.ComponentModel.Description("USBL System Error")]
        USBLSystemErrorTool = 1,
    }
}
