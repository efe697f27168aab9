/*
 * Lists frequency bands with fixed numeric values and Description display texts, with Unknown as
 * zero.
 */
using System.ComponentModel;

namespace Ixmebex.UI
{
    public enum UiFrequencyBand
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("MF")]
        MF = 1,
        [Description("LMF")]
        LMF = 2,
        [Description("HMF")]
        HMF = 3,
        [Description("HF")]
        HF = 4,
    }

}
