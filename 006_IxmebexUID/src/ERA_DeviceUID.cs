/*
 * Identifier type for ERA devices under DeviceUID, with one predefined identifier whose value is
 * -4 plus the usual display members.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class ERA_DeviceUID : DeviceUID
    {
        public ERA_DeviceUID() : base()
        { }

        public ERA_DeviceUID(long nValue) : base(nValue)
        { }

        public ERA_DeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// A fresh ERA_DeviceUID(-4) is built on each read; PitchRollDeviceUID.Internal uses the
        /// same number in its own type.
        /// </summary>
        public static ERA_DeviceUID Internal { get { return new ERA_DeviceUID(-4); } }

        /// <summary>
        /// No CategoryName is declared here, so ERA_DeviceUID.CategoryName resolves to whatever a
        /// base class declares.
        /// </summary>
        public static string Name { get { return "ERA"; } }

        public override string ToString() { return String.Format("ERA_DeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(ERA_DeviceUID) }; }
    }
}
