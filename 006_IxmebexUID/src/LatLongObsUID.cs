/*
 * Groups latitude/longitude observation identifiers beneath ObservationUID, supplying names, a
 * labelled string and a hash taken from the runtime type name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    /// <summary>
    /// Base for latitude and longitude observation identifiers. GPSLatLongObsUID and
    /// TELDETRALatLongObsUID derive from it.
    /// </summary>
    [Serializable]
    public class LatLongObsUID : ObservationUID
    {
        public LatLongObsUID() : base()
        { }

        public LatLongObsUID(long nValue) : base(nValue)
        { }

        public LatLongObsUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// Name returns this class's own CategoryName; subclasses declare their own CategoryName
        /// and Name, which hide these.
        /// </summary>
        public static string CategoryName { get { return "LatLongObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("LatLongObsUID: {0}", ValueAsBase64String()); }
        /// <summary>
        /// A subclass that did not override this would hash its own type name, since GetType()
        /// reports the runtime type; both subclasses shown override it anyway.
        /// </summary>
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(LatLongObsUID) }; }
    }
}
