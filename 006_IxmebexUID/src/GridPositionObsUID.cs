/*
 * Identifier type for grid position observations under ObservationUID. The constructors forward to
 * the base, and the other members give names, a display string and discovery data.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class GridPositionObsUID : ObservationUID
    {
        public GridPositionObsUID() : base()
        { }

        public GridPositionObsUID(long nValue) : base(nValue)
        { }

        public GridPositionObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "GridPositionObs"; } }
        public static string Name { get { return CategoryName; } }

        /// <summary>
        /// The output reads "GridPositionObsUID: " followed by the text the base's
        /// ValueAsBase64String returns.
        /// </summary>
        public override string ToString() { return String.Format("GridPositionObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(GridPositionObsUID) }; }
    }
}
