/*
 * Identifier type for navigation quality observations under ObservationUID, adding names, a
 * labelled string and a hash shared across the type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class NavQualityObsUID : ObservationUID
    {
        public NavQualityObsUID() : base()
        { }

        public NavQualityObsUID(long nValue) : base(nValue)
        { }

        public NavQualityObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "NavQualityObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("NavQualityObsUID: {0}", ValueAsBase64String()); }
        /// <summary>
        /// The hash comes from the type name alone, so it can serve as a per-type key but cannot
        /// tell two identifiers apart.
        /// </summary>
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(NavQualityObsUID) }; }
    }
}
