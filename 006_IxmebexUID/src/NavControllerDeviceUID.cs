/*
 * Identifier type under DeviceUID whose category, display name and string label do not simply
 * repeat the class name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class NavControllerDeviceUID : DeviceUID
    {
        public NavControllerDeviceUID() : base()
        { }

        public NavControllerDeviceUID(long nValue) : base(nValue)
        { }

        public NavControllerDeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// CategoryName and Name both yield "NSH", while ToString uses the label
        /// "NavigationSensorHubDeviceUID"; a text search must match the form it targets.
        /// </summary>
        public static string CategoryName { get { return "NSH"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("NavigationSensorHubDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(NavControllerDeviceUID) }; }
    }
}
