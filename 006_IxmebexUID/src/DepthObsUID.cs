/*
 * Identifier type for depth observations under ObservationUID. It adds only names, a labelled
 * string and a hash, and leaves value handling to the base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class DepthObsUID : ObservationUID
    {
        public DepthObsUID() : base()
        { }

        public DepthObsUID(long nValue) : base(nValue)
        { }

        public DepthObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "DepthObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("DepthObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Returns a new one-element list holding only this type; ObservationUID.GetDerivedTypes
        /// appends it to its own list.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(DepthObsUID) }; }
    }
}
