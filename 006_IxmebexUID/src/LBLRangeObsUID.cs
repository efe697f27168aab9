/*
 * Identifier type for LBL range observations, placed under RangeObsUID rather than directly under
 * ObservationUID. It adds names, a string form and a type hash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class LBLRangeObsUID : RangeObsUID
    {
        public LBLRangeObsUID() : base()
        { }

        public LBLRangeObsUID(long nValue) : base(nValue)
        { }

        public LBLRangeObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "LBLRangeObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("LBLRangeObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// RangeObsUID.GetDerivedTypes appends this list directly after its own entry, so the type
        /// reaches the ObservationUID list through RangeObsUID.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(LBLRangeObsUID) }; }
    }
}
