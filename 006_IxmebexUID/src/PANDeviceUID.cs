/*
 * Identifier type for PAN devices under DeviceUID, supplying a display name, a labelled string and
 * a type-wide hash; it declares no category name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class PANDeviceUID : DeviceUID
    {
        public PANDeviceUID() : base()
        { }

        public PANDeviceUID(long nValue) : base(nValue)
        { }

        public PANDeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// Name holds the text directly instead of going through a CategoryName property.
        /// </summary>
        public static string Name { get { return "PAN"; } }

        public override string ToString() { return String.Format("PANDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(PANDeviceUID) }; }
    }
}
