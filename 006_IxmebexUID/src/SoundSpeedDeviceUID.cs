/*
 * Identifier type for sound speed devices under DeviceUID, with a display name that contains a
 * space and no category name of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixmebex.UID
{
    [Serializable]
    public class SoundSpeedDeviceUID : DeviceUID
    {
        public SoundSpeedDeviceUID() : base()
        { }

        public SoundSpeedDeviceUID(long nValue) : base(nValue)
        { }

        public SoundSpeedDeviceUID(UIDType tUID) : base(tUID)
        { }

        public static string Name { get { return "Sound Speed"; } }

        public override string ToString() { return String.Format("SoundSpeedDeviceUID: {0}", ValueAsBase64String()); }
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }

        /// <summary>
        /// Builds a fresh one-entry list on each call, so a caller can modify it without affecting
        /// later calls.
        /// </summary>
        public static List<Type> GetDerivedTypes() { return new List<Type> { typeof(SoundSpeedDeviceUID) }; }
    }
}
