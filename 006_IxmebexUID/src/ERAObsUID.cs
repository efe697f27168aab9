/*
 * Identifier type for ERA observations under ObservationUID. Its constructors defer to the base,
 * and its static members expose the category name and this type for discovery.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class ERAObsUID : ObservationUID
    {
        public ERAObsUID() : base()
        { }

        public ERAObsUID(long nValue) : base(nValue)
        { }

        public ERAObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "ERAObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("ERAObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// ObservationUID.GetDerivedTypes adds this single entry as the last item of its list.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(ERAObsUID) }; }
    }
}
