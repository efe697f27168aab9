/*
 * Identifier type for USBL vector observations directly under ObservationUID, not under
 * RangeObsUID; its constructors pass their argument to the base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class USBLVectorObsUID : ObservationUID
    {
        public USBLVectorObsUID() : base()
        { }

        public USBLVectorObsUID(long nValue) : base(nValue)
        { }

        public USBLVectorObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "USBLVectorObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("USBLVectorObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// In ObservationUID's list this follows the three range types, at position five.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(USBLVectorObsUID) }; }
    }
}
