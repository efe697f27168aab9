/*
 * Licence key kinds, each with display text from its Description attribute. Zero is the unknown
 * kind.
 */
namespace Ixmebex.Security
{
    public enum eKeyType
    {
        /// <summary>
        /// Zero is also the default value of the enum.
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        eUnknownKey = 0,

        [System.ComponentModel.Description("Primary")]
        ePrimary = 1,

        [System.ComponentModel.Description("Emergency")]
        eEmergency = 2,

        [System.ComponentModel.Description("Hire")]
        eHire = 3,

        [System.ComponentModel.Description("Evaluation")]
        eEvaluation = 4
    }
}
