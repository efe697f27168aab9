/*
 * Serializable ObservationUID subclass that stores nothing beyond its base. All three constructors
 * pass their argument straight through. ToString puts the class name in front of the Base64 form
 * of the value.
 */
using System;
using System.Collections.Generic;

namespace Ixmebex.UID
{
    [Serializable]
    public class WaterCurrentObsUID : ObservationUID
    {
        // --------------------------------------------------------------
        public WaterCurrentObsUID()
        {
        }
        // --------------------------------------------------------------
        public WaterCurrentObsUID(Int64 nValue) : base(nValue)
        {
        }
        // --------------------------------------------------------------
        public WaterCurrentObsUID(UIDType tUID) : base(tUID)
        {
        }
        // --------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("WaterCurrentObsUID: {0}", this.ValueAsBase64String());
        }
        // --------------------------------------------------------------
        public static string Name { get { return WaterCurrentObsUID.CategoryName; } }
        /// <summary>
        /// Category text returned unchanged by Name.
        /// </summary>
        public static string CategoryName { get { return "WaterCurrentObs"; } }
        // --------------------------------------------------------------
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// A one-item list, since no type in these files derives from this class. GetStaticHashCode
        /// above hashes the type name, so it does not vary between instances.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(WaterCurrentObsUID));
            return derivedTypes;
        }
    }
}
