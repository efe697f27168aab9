using System;
using System.Xml.Serialization;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// Type of units of measure.
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Default value of the unit type.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// A unit of type of Distance.
        /// </summary>
        Distance = 0x1,

        /// <summary>
        /// A unit of type of Speed.
        /// </summary>
        Speed = 0x2,

        /// <summary>
        /// A unit of type of temperature.
        /// </summary>
        Temperature = 0x3,

        /// <summary>
        /// A unit of type of position format.
        /// </summary>
        PositionDisplayFormat = 0x4,

        /// <summary>
        /// A unit of type of pressure.
        /// </summary>
        Pressure = 0x5,
    }
}
