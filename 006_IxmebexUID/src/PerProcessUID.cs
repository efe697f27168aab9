/*
 * A DataObjectUID leaf. One process-wide instance is held in the static BaseUID.PerProcessUID
 * field, which draws a random value when BaseUID's statics initialize.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class PerProcessUID : DataObjectUID
    {
        public PerProcessUID()
            : base()
        {
        }

        public PerProcessUID(long nValue)
            : base(nValue)
        {
        }

        public PerProcessUID(UIDType tUID)
            : base(tUID)
        {
        }

        /// <summary>
        /// Both names return "UserInterface", so GenerateTypeFromUserFriendlyName("UserInterface")
        /// yields PerProcessUID.
        /// </summary>
        public static new string CategoryName { get { return "UserInterface"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("PerProcessUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(PerProcessUID)
                };
        }
    }
}
