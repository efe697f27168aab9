/*
 * Identifier type for DXMatrix observations under ObservationUID, adding fixed names, a labelled
 * string form and a hash shared by the whole type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class DXMatrixObsUID : ObservationUID
    {
        public DXMatrixObsUID() : base()
        { }

        public DXMatrixObsUID(long nValue) : base(nValue)
        { }

        public DXMatrixObsUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// Unlike the other observation types shown, this category string keeps the "UID" suffix
        /// and so equals the class name; code matching on CategoryName must use "DXMatrixObsUID".
        /// </summary>
        public static string CategoryName { get { return "DXMatrixObsUID"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("DXMatrixObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(DXMatrixObsUID) }; }
    }
}
