/*
 * Defines an address status and a set of band types that can be combined as flags, each band
 * carrying its display text in a Description attribute.
 */
using System;
using System.ComponentModel;


namespace Ixmebex.UI
{
    /// <summary>
    /// The members take the default values 0 to 4 in the order declared, so Invalid is 0.
    /// </summary>
    public enum Status
    {
        Invalid,
        Unused,
        UsedByPulsePositionMode,
        Used,
        Selected
    }

    /// <summary>
    /// Bands combine with bitwise OR, and a single band is tested with AND against its flag.
    /// </summary>
    [Flags]
    public enum BandType
    {
        [Description("None")]
        None = 0,
        [Description("Wideband 1")]
        WB1 = 1 << 0,
        [Description("Wideband 2")]
        WB2 = 1 << 2,
        [Description("Wideband 2 Plus")]
        WB2_Plus = 1 << 3,
        [Description("HPR 300/400")]
        HPR300_400 = 1 << 4,
        [Description("QuickSet (WB1)")]
        QuickSetWB1 = 1 << 5,
        [Description("QuickSet (WB2)")]
        QuickSetWB2 = 1 << 6,
        [Description("AODC")]
        AODC = 1 << 7,
        [Description("SST")]
        SST = 1 << 8,
        [Description("VLCT")]
        VLCT = 1 << 9,
        [Description("Wideband 2 (LMF)")]
        WB2LMF = 1 << 10,
        [Description("QuickSet (WB2 LMF)")]
        QuickSetWB2LMF = 1 << 11,
        [Description("Wideband 2 Plus (LMF)")]
        WB2_PlusLMF = 1 << 12,
        [Description("Wideband 1 (LMF)")]
        WB1LMF = 1 << 13,
        [Description("NodalMember")]
        NodalMember = 1 << 14,
        /// <summary>
        /// AnyMF joins the nine MF bands (1|4|8|16|32|64|128|256|512 = 1021) and leaves out every
        /// LMF band and NodalMember.
        /// </summary>
        [Description("Any MF")]
        AnyMF = WB1 | WB2 | WB2_Plus | HPR300_400 | QuickSetWB1 | QuickSetWB2 | AODC | SST | VLCT

    }
}
