/*
 * A serializable ObservationUID subclass that adds no fields. Its three constructors pass their
 * argument straight to the base, and the other members only supply text and type information.
 * ToString puts the class name in front of the Base64 form of the value.
 */
using System;
using System.Collections.Generic;

namespace Ixmebex.UID
{
    [Serializable]
    public class BatteryObsUID : ObservationUID
    {
        // --------------------------------------------------------------
        public BatteryObsUID()
        {
        }
        // --------------------------------------------------------------
        public BatteryObsUID(Int64 nValue) : base(nValue)
        {
        }
        // --------------------------------------------------------------
        public BatteryObsUID(UIDType tUID) : base(tUID)
        {
        }
        // --------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("BatteryObsUID: {0}", this.ValueAsBase64String());
        }
        // --------------------------------------------------------------
        public static string Name { get { return BatteryObsUID.CategoryName; } }
        /// <summary>
        /// Name returns this same text, so the two always agree.
        /// </summary>
        public static string CategoryName { get { return "BatteryObs"; } }
        // --------------------------------------------------------------
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// Lists only this class, since no type in these files derives from it. GetStaticHashCode
        /// just above hashes the type's full name, so it gives the same number for every instance.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(BatteryObsUID));
            return derivedTypes;
        }
    }
}
