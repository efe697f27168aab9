/*
 * Identifier type for depth devices under DeviceUID. Besides pass-through constructors, it offers
 * two predefined identifiers with fixed negative values, plus the usual names, display string and
 * type-wide hash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class DepthDeviceUID : DeviceUID
    {
        public DepthDeviceUID() : base()
        { }

        public DepthDeviceUID(long nValue) : base(nValue)
        { }

        public DepthDeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// Each read builds a new instance, so Manual (-2) and Computed (-3) give distinct objects
        /// on every access; HeadingDeviceUID uses the same two numbers.
        /// </summary>
        public static DepthDeviceUID Manual { get { return new DepthDeviceUID(-2); } }
        public static DepthDeviceUID Computed { get { return new DepthDeviceUID(-3); } }

        public static string CategoryName { get { return "Depth"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("DepthDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(DepthDeviceUID) }; }
    }
}
