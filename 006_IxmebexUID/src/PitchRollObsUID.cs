/*
 * Identifier type for pitch/roll observations under ObservationUID, with forwarding constructors,
 * fixed names, a labelled string and a type-level hash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class PitchRollObsUID : ObservationUID
    {
        public PitchRollObsUID() : base()
        { }

        public PitchRollObsUID(long nValue) : base(nValue)
        { }

        public PitchRollObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "PitchRollObs"; } }
        /// <summary>
        /// Name resolves CategoryName to this class's own property, giving "PitchRollObs".
        /// </summary>
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("PitchRollObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(PitchRollObsUID) }; }
    }
}
