/*
 * Adds only a type to DataObjectUID's 64-bit value. Equality still compares the value alone, while
 * the XML, hash-code and short-name lookups tell this class apart by its type.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class AcousticEventUID : DataObjectUID
    {
        public AcousticEventUID()
            : base()
        {
        }

        public AcousticEventUID(long nValue)
            : base(nValue)
        {
        }

        public AcousticEventUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string CategoryName { get { return "AcousticEvent"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            // Produces "AcousticEventUID: " plus the 12-character Base64 of Value; the part after
            // the colon is empty if ValueAsBase64String returns null.
            return string.Format("AcousticEventUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(AcousticEventUID)
                };
        }
    }
}
