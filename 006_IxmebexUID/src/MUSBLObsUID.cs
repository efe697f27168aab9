/*
 * Identifier type for MUSBL observations under ObservationUID, with pass-through constructors,
 * fixed names and a labelled string form.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class MUSBLObsUID : ObservationUID
    {
        public MUSBLObsUID() : base()
        { }

        public MUSBLObsUID(long nValue) : base(nValue)
        { }

        public MUSBLObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "MUSBLObs"; } }
        public static string Name { get { return CategoryName; } }

        /// <summary>
        /// The label here is "MUSBLObs:" without the "UID" suffix the class name carries, so string
        /// output for this type uses that shorter prefix.
        /// </summary>
        public override string ToString() { return String.Format("MUSBLObs: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(MUSBLObsUID) }; }
    }
}
