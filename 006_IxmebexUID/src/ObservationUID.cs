/*
 * Base for observation identifier types under DataObjectUID. Besides pass-through constructors and
 * names, it builds a list of observation types by asking each listed subclass for its own list and
 * concatenating the results.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class ObservationUID : DataObjectUID
    {
        public ObservationUID() : base()
        { }

        public ObservationUID(long nValue) : base(nValue)
        { }

        public ObservationUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "Observation"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("ObservationUID: {0}", ValueAsBase64String()); }
        /// <summary>
        /// The subclasses shown override this with the same body, so each yields the hash of its
        /// own type name.
        /// </summary>
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// The order is fixed by the call sequence: ObservationUID first, then RangeObsUID's three
        /// types, then the remaining calls in turn, ending with ERAObsUID. A type appears here only
        /// if one of these calls returns it, so a new observation subclass needs a call here or
        /// inside a listed type's method.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            // Seeding the list with this type keeps the base itself in the result ahead of every
            // subclass entry.
            List<Type> derivedTypes = new List<Type> { typeof(ObservationUID) };
            derivedTypes.AddRange(RangeObsUID.GetDerivedTypes());
            derivedTypes.AddRange(USBLVectorObsUID.GetDerivedTypes());
            derivedTypes.AddRange(AccelerationObsUID.GetDerivedTypes());
            derivedTypes.AddRange(DisplacementObsUID.GetDerivedTypes());
            derivedTypes.AddRange(DepthObsUID.GetDerivedTypes());
            derivedTypes.AddRange(HeadingObsUID.GetDerivedTypes());
            derivedTypes.AddRange(PitchRollObsUID.GetDerivedTypes());
            derivedTypes.AddRange(PitchRollHeadingObsUID.GetDerivedTypes());
            derivedTypes.AddRange(LatLongObsUID.GetDerivedTypes());
            derivedTypes.AddRange(GridPositionObsUID.GetDerivedTypes());
            derivedTypes.AddRange(VelocityObsUID.GetDerivedTypes());
            derivedTypes.AddRange(PressureObsUID.GetDerivedTypes());
            derivedTypes.AddRange(SalinityObsUID.GetDerivedTypes());
            derivedTypes.AddRange(SpeedObsUID.GetDerivedTypes());
            derivedTypes.AddRange(TemperatureObsUID.GetDerivedTypes());
            derivedTypes.AddRange(SoundSpeedObsUID.GetDerivedTypes());
            derivedTypes.AddRange(NoiseObsUID.GetDerivedTypes());
            derivedTypes.AddRange(ERAObsUID.GetDerivedTypes());
            return derivedTypes;
        }
    }
}
