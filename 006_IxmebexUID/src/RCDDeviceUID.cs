/*
 * Identifier type under DeviceUID with the display name "Remote", a class-named string label and a
 * hash drawn from the type name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class RCDDeviceUID : DeviceUID
    {
        public RCDDeviceUID() : base()
        { }

        public RCDDeviceUID(long nValue) : base(nValue)
        { }

        public RCDDeviceUID(UIDType tUID) : base(tUID)
        { }

        public static string Name { get { return "Remote"; } }

        public override string ToString() { return String.Format("RCDDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Returns a new single-entry list, so repeated calls never share one list instance.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(RCDDeviceUID) }; }
    }
}
