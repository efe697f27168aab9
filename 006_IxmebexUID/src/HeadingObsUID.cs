/*
 * Identifier type for heading observations under ObservationUID, giving fixed names, a labelled
 * string and a type-level hash on top of the base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class HeadingObsUID : ObservationUID
    {
        public HeadingObsUID() : base()
        { }

        public HeadingObsUID(long nValue) : base(nValue)
        { }

        public HeadingObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "HeadingObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("HeadingObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// ObservationUID's aggregate list adds this entry right after DepthObsUID's.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(HeadingObsUID) }; }
    }
}
