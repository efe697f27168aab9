/*
 * Identifier type derived from PitchRollDeviceUID rather than directly from DeviceUID, changing
 * only its display name, string label and hash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class ScoutAHRSDeviceUID : PitchRollDeviceUID
    {
        public ScoutAHRSDeviceUID() : base()
        { }

        public ScoutAHRSDeviceUID(long nValue) : base(nValue)
        { }

        public ScoutAHRSDeviceUID(UIDType tUID) : base(tUID)
        { }

        /// <summary>
        /// This hides the base Name "PitchRoll". The inherited static Internal, read as
        /// ScoutAHRSDeviceUID.Internal, still returns a PitchRollDeviceUID.
        /// </summary>
        public static string Name { get { return "Scout USBL"; } }

        public override string ToString() { return String.Format("ScoutAHRSDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(ScoutAHRSDeviceUID) }; }
    }
}
