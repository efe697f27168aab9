/*
 * Intermediate identifier type for range observations, sitting between ObservationUID and its LBL
 * and USBL subclasses; it gathers those subclasses when listing types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class RangeObsUID : ObservationUID
    {
        public RangeObsUID() : base()
        { }

        public RangeObsUID(long nValue) : base(nValue)
        { }

        public RangeObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "RangeObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("RangeObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Yields RangeObsUID, LBLRangeObsUID and USBLRangeObsUID in that order, and ObservationUID
        /// appends these three right after itself. A new range subclass needs a call added here to
        /// be listed.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type> { typeof(RangeObsUID) };
            derivedTypes.AddRange(LBLRangeObsUID.GetDerivedTypes());
            derivedTypes.AddRange(USBLRangeObsUID.GetDerivedTypes());
            return derivedTypes;
        }
    }
}
