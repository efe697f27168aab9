/*
 * Defines the observation kinds and subkinds stored on observation nodes, each member carrying a
 * DescriptionAttribute with its display text, and the UIDType choices for making a UID.
 */
using System.ComponentModel;

namespace Ixmebex.UID
{
    /// <summary>
    /// Values are given explicitly, so adding a member does not renumber the others. Descriptions
    /// are not unique: LatLong and GPSLatLong both read Lat/Long, so display text cannot be mapped
    /// back to one value.
    /// </summary>
    public enum EObservationType
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Raw Grid Position")]
        RawGridPosition = 1,
        [Description("TELDETRA Grid Position")]
        TELDETRAGridPosition = 2,
        [Description("Filtered Grid Position")]
        FilteredGridPosition = 3,
        [Description("Heading")]
        Heading = 0x4,
        [Description("Corrected Heading")]
        CorrectedHeading = 0x5,
        /// <summary>
        /// The description reads Attitude although the member is PitchRoll; display text and member
        /// names differ in several places here.
        /// </summary>
        [Description("Attitude")]
        PitchRoll = 0x6,
        [Description("Corrected Attitude")]
        CorrectedPitchRoll = 0x7,
        [Description("Corrected Attitude/Heading")]
        CorrectedPitchRollHeading = 0x8,
        [Description("Attitude/Heading")]
        PitchRollHeading = 0x9,
        [Description("Lat/Long")]
        LatLong = 0xa,
        [Description("Lat/Long")]
        GPSLatLong = 0xb,
        [Description("Noise Measurement")]
        NoiseMeasurment = 0xc,
        [Description("Heave")]
        Heave = 0xd,
        [Description("Displacement")]
        SurgeSway = 0xe,
        [Description("Depth")]
        Depth = 0xf,
        [Description("Temperature")]
        Temperature = 0x10,
        [Description("WaterCurrent")]
        WaterCurrent = 0x11,
    }

    /// <summary>
    /// Descriptions repeat here too: Z and Depth both show Depth, and Heading and
    /// WaterCurrentHeading both show Heading.
    /// </summary>
    public enum EObservationSubType
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Eastings")]
        X = 1,
        [Description("Northings")]
        Y = 2,
        [Description("Depth")]
        Z = 3,
        [Description("Pitch")]
        Pitch = 4,
        [Description("Roll")]
        Roll = 5,
        [Description("Heading")]
        Heading = 6,
        [Description("Latitude")]
        Latitude = 7,
        [Description("Longitude")]
        Longitude = 8,
        [Description("Depth")]
        Depth = 0x9,
        [Description("Altitude")]
        Altitude = 0xa,
        [Description("HDOP")]
        HDOP = 0xb,
        [Description("Temperature")]
        Temperature = 0xc,
        [Description("Horizontal SD")]
        HorizontalPositionSD = 0xd,
        [Description("Vertical SD")]
        VerticalPositionSD = 0xe,
        [Description("Wideband Noise dB")]
        WidebandNoisedB = 0xf,
        [Description("Wideband Level dB")]
        WidebandLeveldB = 0x10,
        [Description("Wideband Gain dB")]
        WidebandGaindB = 0x11,
        [Description("Heave")]
        Heave = 0x12,
        [Description("Surge")]
        Surge = 0x13,
        [Description("Sway")]
        Sway = 0x14,
        [Description("Speed")]
        WaterCurrentSpeed = 0x15,
        [Description("Heading")]
        WaterCurrentHeading = 0x16,
    }

    /// <summary>
    /// New is 0 and so also the default for this enum; Create is New. BaseUID(UIDType) draws a
    /// random value for Create and leaves 0 for Unknown.
    /// </summary>
    public enum UIDType
    {
        Unknown = -1,
        New = 0,
        /// <summary>
        /// Create shares New's value, so nothing at run time can tell the two apart, and a switch
        /// with case labels for both would not compile.
        /// </summary>
        Create = New,
    }
}
