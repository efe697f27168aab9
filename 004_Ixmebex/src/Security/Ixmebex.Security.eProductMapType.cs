/*
 * Licence product-map families, each given a hex value and display text through its Description.
 * Unknown is -1, which lies outside the 0x0 to 0x0C run of known families.
 */
namespace Ixmebex.Security
{
    public enum eProductMapType
    {
        [System.ComponentModel.Description("Unknown")]
        eUnknownType = -1,

        /// <summary>
        /// eSimple is 0, so it is also the default value of the enum.
        /// </summary>
        [System.ComponentModel.Description("Simple")]
        eSimple = 0x0,

        [System.ComponentModel.Description("DeNovo")]
        eDeNovo = 0x1,

        /// <summary>
        /// Shown as 'ViewPoint' rather than by the member name.
        /// </summary>
        [System.ComponentModel.Description("ViewPoint")]
        e4DNav = 0x2,

        [System.ComponentModel.Description("Fusion")]
        eFusion = 0x3,

        /// <summary>
        /// The display text marks this family as the first version of Ranger.
        /// </summary>
        [System.ComponentModel.Description("Ranger (v1)")]
        eRanger = 0x4,

        [System.ComponentModel.Description("TELDETRA Application")]
        eTELDETRAApps = 0x5,

        [System.ComponentModel.Description("Survey Tools")]
        eSurveyTools = 0x6,

        [System.ComponentModel.Description("Timed Simple")]
        eTimedSimple = 0x7,

        [System.ComponentModel.Description("Metrology Application")]
        eMetrologyApp = 0x8,

        /// <summary>
        /// Product that supports simulating EM connections
        /// </summary>
        [System.ComponentModel.Description("Simulator Application")]
        eSimApp = 0x9,

        [System.ComponentModel.Description("SMART Application")]
        eSMARTApp = 0x0A,

        [System.ComponentModel.Description("Proteus")]
        eProteus = 0x0B,

        /// <summary>
        /// The known values run without gaps from 0x0 up to 0x0C here.
        /// </summary>
        [System.ComponentModel.Description("HydroPos Application")]
        eHydroPosApp = 0x0C
    }
}
