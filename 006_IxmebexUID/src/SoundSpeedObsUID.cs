/*
 * Serializable ObservationUID subclass without state of its own. The constructors forward to the
 * base, and the other members supply its display text, category name, a type-wide hash and a list
 * holding only its own type.
 */
using System;
using System.Collections.Generic;

namespace Ixmebex.UID
{
    [Serializable]
    public class SoundSpeedObsUID : ObservationUID
    {
        // --------------------------------------------------------------
        public SoundSpeedObsUID()
        {
        }
        // --------------------------------------------------------------
        public SoundSpeedObsUID(Int64 nValue) : base(nValue)
        {
        }
        // --------------------------------------------------------------
        public SoundSpeedObsUID(UIDType tUID) : base(tUID)
        {
        }
        // --------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("SoundSpeedObsUID: {0}", this.ValueAsBase64String());
        }
        // --------------------------------------------------------------
        public static string Name { get { return SoundSpeedObsUID.CategoryName; } }
        /// <summary>
        /// Category text that Name passes on unchanged.
        /// </summary>
        public static string CategoryName { get { return "SoundSpeedObs"; } }
        // --------------------------------------------------------------
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// Returns just this class, because no subclass of it appears in these files. The static
        /// hash above depends only on the type name, never on the instance's value.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(SoundSpeedObsUID));
            return derivedTypes;
        }
    }
}
