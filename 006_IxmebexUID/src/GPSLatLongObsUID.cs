/*
 * Identifier type for GPS latitude/longitude observations, one level below LatLongObsUID. It only
 * supplies names, a labelled string and a type-wide hash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class GPSLatLongObsUID : LatLongObsUID
    {
        public GPSLatLongObsUID() : base()
        { }

        public GPSLatLongObsUID(long nValue) : base(nValue)
        { }

        public GPSLatLongObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "GPSLatLongObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("GPSLatLongObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Returns a newly built list holding only GPSLatLongObsUID, so a caller can change it
        /// without affecting later calls.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(GPSLatLongObsUID) }; }
    }
}
