/*
 * Identifier type for report devices under DeviceUID, with forwarding constructors, "Report" as
 * both category and display name, a labelled string form and a type-wide hash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class ReportDeviceUID : DeviceUID
    {
        public ReportDeviceUID() : base()
        { }

        public ReportDeviceUID(long nValue) : base(nValue)
        { }

        public ReportDeviceUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "Report"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("ReportDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Returns a single-entry list for type discovery; nothing is gathered from subclasses.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(ReportDeviceUID) }; }
    }
}
