/*
 * Identifier type for pitch/roll devices under DeviceUID, with one predefined identifier and the
 * usual display members; ScoutAHRSDeviceUID derives from it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class PitchRollDeviceUID : DeviceUID
    {
        public PitchRollDeviceUID() : base()
        { }

        public PitchRollDeviceUID(long nValue) : base(nValue)
        { }

        public PitchRollDeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// Builds a new PitchRollDeviceUID(-4) on each access; ERA_DeviceUID.Internal also uses -4,
        /// but in a different type.
        /// </summary>
        public static PitchRollDeviceUID Internal { get { return new PitchRollDeviceUID(-4); } }

        public static string Name { get { return "PitchRoll"; } }

        public override string ToString() { return String.Format("PitchRollDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(PitchRollDeviceUID) }; }
    }
}
