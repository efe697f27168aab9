/*
 * Identifier type for signal tower devices under DeviceUID, giving a display name with a space, a
 * labelled string form and a type-wide hash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class SignalTowerDeviceUID : DeviceUID
    {
        public SignalTowerDeviceUID() : base()
        { }

        public SignalTowerDeviceUID(long nValue) : base(nValue)
        { }

        public SignalTowerDeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// The name contains a space and so differs from the label ToString writes.
        /// </summary>
        public static string Name { get { return "Signal Tower"; } }

        public override string ToString() { return String.Format("SignalTowerDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(SignalTowerDeviceUID) }; }
    }
}
