/*
 * Identifier type for simple communications devices under DeviceUID, adding fixed names, a
 * labelled string and a hash tied to the type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class SimpleCommsDeviceUID : DeviceUID
    {
        public SimpleCommsDeviceUID() : base()
        { }

        public SimpleCommsDeviceUID(long nValue) : base(nValue)
        { }

        public SimpleCommsDeviceUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "SimpleComms"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("SimpleCommsDeviceUID: {0}", ValueAsBase64String()); }
        /// <summary>
        /// This depends only on GetType(), so two SimpleCommsDeviceUID objects holding different
        /// values still hash alike.
        /// </summary>
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(SimpleCommsDeviceUID) }; }
    }
}
