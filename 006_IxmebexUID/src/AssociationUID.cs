/*
 * Identifier type for associations, deriving straight from DataObjectUID rather than
 * ObservationUID. The constructors pass through to the base, and the rest supplies names and a
 * display string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class AssociationUID : DataObjectUID
    {
        public AssociationUID() : base()
        { }

        public AssociationUID(long nValue) : base(nValue)
        { }

        public AssociationUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "Association"; } }
        public static string Name { get { return CategoryName; } }

        /// <summary>
        /// Output is the fixed label followed by the base's ValueAsBase64String text, for example
        /// "AssociationUID: " plus that text.
        /// </summary>
        public override string ToString() { return String.Format("AssociationUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(AssociationUID) }; }
    }
}
