/*
 * Identifier type for combined pitch, roll and heading observations under ObservationUID, separate
 * from PitchRollObsUID rather than derived from it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class PitchRollHeadingObsUID : ObservationUID
    {
        public PitchRollHeadingObsUID() : base()
        { }

        public PitchRollHeadingObsUID(long nValue) : base(nValue)
        { }

        public PitchRollHeadingObsUID(UIDType tUID) : base(tUID)
        { }

        public static string CategoryName { get { return "PitchRollHeadingObs"; } }
        public static string Name { get { return CategoryName; } }

        public override string ToString() { return String.Format("PitchRollHeadingObsUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// ObservationUID's aggregate lists this immediately after PitchRollObsUID, each
        /// contributing one entry.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(PitchRollHeadingObsUID) }; }
    }
}
