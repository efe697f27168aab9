using System;
using System.Xml.Serialization;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// Unit Values
    /// </summary>
    public enum UnitValue
    {
        /// <summary>
        /// Represents no unit type.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Value depicting Metres
        /// </summary>
        DistanceMetres = 0x64,

        /// <summary>
        /// Value depicting US Survey Feet
        /// </summary>
        DistanceUSSurveyFeet = 0x65,

        /// <summary>
        /// Value depicting MilliMetres
        /// </summary>
        DistanceMilliMetres = 0x66,

        /// <summary>
        /// Value depicting International feet
        /// </summary>
        DistanceInternationalFeet = 0x67,

        /// <summary>
        /// Value depicting Metres per second
        /// </summary>
        SpeedMetresPerSecond = 0xC8,

        /// <summary>
        /// Value depicting  US Survey Feet per second
        /// </summary>
        SpeedUSSurveyFeetPerSecond = 0xC9,

        /// <summary>
        /// Celsius
        /// </summary>
        TemperatureCelsius = 0x12C,

        /// <summary>
        /// Fahrenheit
        /// </summary>
        TemperatureFahrenheit = 0x12D,

        /// <summary>
        /// UTM
        /// </summary>
        UTM = 0x190,

        /// <summary>
        /// Lat and Long in degrees
        /// </summary>
        LatLongDeg = 0x191,

        /// <summary>
        /// Lat and Long in degrees and minutes
        /// </summary>
        LatLongMin = 0x192,

        /// <summary>
        /// Lat and Long in degrees, minutes and seconds
        /// </summary>
        LatLongSec = 0x193,

        /// <summary>
        /// Value depicting Cartesian position format
        /// </summary>
        Cartesian = 0x19A,

        /// <summary>
        /// Value depicting Range and Bearing position format
        /// </summary>
        RangeBearing = 0x19B,

        /// <summary>
        /// Kilo-pascals
        /// </summary>
        PressureInKPa = 0x1F4,

        /// <summary>
        /// Pounds per square inch
        /// </summary>
        PressureInPsi = 0x1F5,
    }
}
