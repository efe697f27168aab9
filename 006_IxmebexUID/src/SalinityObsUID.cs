/*
 * Serializable ObservationUID subclass that adds no fields. Its three constructors hand their
 * argument to the base, and the other members give text and type information about the class.
 * ToString shows the class name before the Base64 value.
 */
using System;
using System.Collections.Generic;

namespace Ixmebex.UID
{
    [Serializable]
    public class SalinityObsUID : ObservationUID
    {
        // --------------------------------------------------------------
        public SalinityObsUID()
        {
        }
        // --------------------------------------------------------------
        public SalinityObsUID(Int64 nValue) : base(nValue)
        {
        }
        // --------------------------------------------------------------
        public SalinityObsUID(UIDType tUID) : base(tUID)
        {
        }
        // --------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("SalinityObsUID: {0}", this.ValueAsBase64String());
        }
        // --------------------------------------------------------------
        public static string Name { get { return SalinityObsUID.CategoryName; } }
        /// <summary>
        /// Name returns this same string.
        /// </summary>
        public static string CategoryName { get { return "SalinityObs"; } }
        // --------------------------------------------------------------
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// A single entry, since no class in these files derives from this one. GetStaticHashCode
        /// above hashes the full type name, so the number is the same for every instance.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(SalinityObsUID));
            return derivedTypes;
        }
    }
}
