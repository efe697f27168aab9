/*
 * Serializable ObservationUID subclass with no state of its own. Its constructors forward to the
 * base, and ToString, Name, CategoryName, GetStaticHashCode and GetDerivedTypes give type-level
 * text and data.
 */
using System;
using System.Collections.Generic;

namespace Ixmebex.UID
{
    [Serializable]
    public class BeaconSensorObsUID : ObservationUID
    {
        // --------------------------------------------------------------
        public BeaconSensorObsUID()
        {
        }
        // --------------------------------------------------------------
        public BeaconSensorObsUID(Int64 nValue) : base(nValue)
        {
        }
        // --------------------------------------------------------------
        public BeaconSensorObsUID(UIDType tUID) : base(tUID)
        {
        }
        // --------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("BeaconSensorObsUID: {0}", this.ValueAsBase64String());
        }
        // --------------------------------------------------------------
        public static string Name { get { return BeaconSensorObsUID.CategoryName; } }
        /// <summary>
        /// Category text that Name returns unchanged.
        /// </summary>
        public static string CategoryName { get { return "BeaconSensorObsUID"; } }
        // --------------------------------------------------------------
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// A one-entry list, because no type in these files derives from this class. The static
        /// hash above comes from the full type name, so every instance shares it.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(BeaconSensorObsUID));
            return derivedTypes;
        }
    }
}
