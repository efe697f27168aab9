/*
 * Identifier type for TELDETRA latitude/longitude observations, one level below LatLongObsUID
 * alongside GPSLatLongObsUID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class TELDETRALatLongObsUID : LatLongObsUID
    {
        public TELDETRALatLongObsUID() : base()
        { }

        public TELDETRALatLongObsUID(long nValue) : base(nValue)
        { }

        public TELDETRALatLongObsUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// Name delegates here, so changing this text renames both the category and the display
        /// name.
        /// </summary>
        public static string CategoryName { get { return "TELDETRALatLongObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("TELDETRALatLongObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Returns a list holding this type alone.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(TELDETRALatLongObsUID) }; }
    }
}
