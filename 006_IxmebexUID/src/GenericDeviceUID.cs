/*
 * Identifier type for generic devices under DeviceUID, adding the fixed "Generic" category and
 * display names, a labelled string and a hash shared by the type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class GenericDeviceUID : DeviceUID
    {
        public GenericDeviceUID() : base()
        { }

        public GenericDeviceUID(long nValue) : base(nValue)
        { }

        public GenericDeviceUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "Generic"; } }
        /// <summary>
        /// Name delegates to CategoryName, so both always return the same text, and changing the
        /// one string updates both.
        /// </summary>
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("GenericDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(GenericDeviceUID) }; }
    }
}
