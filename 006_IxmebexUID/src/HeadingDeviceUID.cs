/*
 * Identifier type for heading devices under DeviceUID, offering two predefined identifiers built
 * from fixed negative values, along with a display name and string form.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class HeadingDeviceUID : DeviceUID
    {
        public HeadingDeviceUID() : base()
        { }

        public HeadingDeviceUID(long nValue) : base(nValue)
        { }

        public HeadingDeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// Manual is -2 and Computed is -3, the same values DepthDeviceUID uses; each read
        /// constructs a new object.
        /// </summary>
        public static HeadingDeviceUID Manual { get { return new HeadingDeviceUID(-2); } }
        public static HeadingDeviceUID Computed { get { return new HeadingDeviceUID(-3); } }

        /// <summary>
        /// The display name is set directly here, and this class declares no CategoryName.
        /// </summary>
        public static string Name { get { return "Heading"; } }

        public override string ToString() { return String.Format("HeadingDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(HeadingDeviceUID) }; }
    }
}
