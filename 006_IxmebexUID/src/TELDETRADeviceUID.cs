/*
 * Device identifier type under DeviceUID that adds a display name, a labelled string form and a
 * type-wide hash, leaving the value itself to the base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    /// <summary>
    /// Identifier type for TELDETRA devices. Its display Name differs from the class name.
    /// </summary>
    [Serializable]
    public class TELDETRADeviceUID : DeviceUID
    {
        public TELDETRADeviceUID() : base()
        { }

        public TELDETRADeviceUID(long nValue) : base(nValue)
        { }

        public TELDETRADeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// ToString still prints the class name as its label, so this display text appears in no
        /// other member here.
        /// </summary>
        public static string Name { get { return "Lodestar USBL"; } }

        public override string ToString() { return String.Format("TELDETRADeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(TELDETRADeviceUID) }; }
    }
}
