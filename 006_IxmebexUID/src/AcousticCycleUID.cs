/*
 * Gives DataObjectUID a subclass with no state of its own. Its full type name, written to XML and
 * hashed by GetStaticHashCode, lets BaseUID's table rebuild this exact class.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class AcousticCycleUID : DataObjectUID
    {
        public AcousticCycleUID()
            : base()
        {
        }

        public AcousticCycleUID(long nValue)
            : base(nValue)
        {
        }

        public AcousticCycleUID(UIDType tUID)
            : base(tUID)
        {
        }

        /// <summary>
        /// The short name "AcousticCycle", reached through Name, is what BaseUID's friendly-name
        /// lookups match for this type.
        /// </summary>
        public static new string CategoryName { get { return "AcousticCycle"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("AcousticCycleUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(AcousticCycleUID)
                };
        }
    }
}
