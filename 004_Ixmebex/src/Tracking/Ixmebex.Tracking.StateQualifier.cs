/*
 * Byte-backed qualifier for a state, shown as 'Well' or 'Bad', with 0 as unknown.
 */
namespace Ixmebex.Tracking
{
    /// <summary>
    /// State Qualifier
    /// </summary>
    public enum StateQualifier : byte
    {
        [System.ComponentModel.Description("Unknown")]
        Unknown = 0,

        [System.ComponentModel.Description("Well")]
        Well = 1,

        [System.ComponentModel.Description("Bad")]
        Bad = 2,
    }
}
