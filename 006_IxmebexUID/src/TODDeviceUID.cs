/*
 * Identifier type for TOD devices under DeviceUID, supplying the display name, a labelled string
 * and a type-wide hash; it declares no category name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class TODDeviceUID : DeviceUID
    {
        public TODDeviceUID() : base()
        { }

        public TODDeviceUID(long nValue) : base(nValue)
        { }

        public TODDeviceUID(UIDType tUID) : base(tUID)
        { }

        public static string Name { get { return "TOD"; } }

        public override string ToString() { return String.Format("TODDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Returns a single-entry list, built fresh on each call.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(TODDeviceUID) }; }
    }
}
