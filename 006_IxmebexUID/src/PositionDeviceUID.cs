/*
 * Identifier type for position devices under DeviceUID whose display name, "GNSS", differs from
 * the class name; this class declares no category name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class PositionDeviceUID : DeviceUID
    {
        public PositionDeviceUID() : base()
        { }

        public PositionDeviceUID(long nValue) : base(nValue)
        { }

        public PositionDeviceUID(UIDType tUID) : base(tUID)
        { }

        public static string Name { get { return "GNSS"; } }

        /// <summary>
        /// The string label still uses the class name, so Name returns "GNSS" while ToString prints
        /// "PositionDeviceUID: " and the value.
        /// </summary>
        public override string ToString() { return String.Format("PositionDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(PositionDeviceUID) }; }
    }
}
