/*
 * Identifier type for displacement observations under ObservationUID, with pass-through
 * constructors, fixed category and display names, and a labelled string form.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class DisplacementObsUID : ObservationUID
    {
        public DisplacementObsUID() : base()
        { }

        public DisplacementObsUID(long nValue) : base(nValue)
        { }

        public DisplacementObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "DisplacementObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("DisplacementObsUID: {0}", ValueAsBase64String()); }
        /// <summary>
        /// Hashing the type name means the result ignores the stored value: two DisplacementObsUID
        /// objects with different values still return equal hashes.
        /// </summary>
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(DisplacementObsUID) }; }
    }
}
