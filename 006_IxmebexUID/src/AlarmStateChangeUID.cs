/*
 * Typed DataObjectUID with nothing beyond the inherited Value. Each constructor passes straight to
 * the base, so the parameterless one draws a random value and the UIDType one may leave 0.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class AlarmStateChangeUID : DataObjectUID
    {
        public AlarmStateChangeUID()
            : base()
        {
        }

        public AlarmStateChangeUID(long nValue)
            : base(nValue)
        {
        }

        public AlarmStateChangeUID(UIDType tUID)
            : base(tUID)
        {
        }

        /// <summary>
        /// Hides the base CategoryName. Name returns the same "AlarmStateChange", the key that
        /// BaseUID's short-name lookups match exactly.
        /// </summary>
        public static new string CategoryName { get { return "AlarmStateChange"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("AlarmStateChangeUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(AlarmStateChangeUID)
                };
        }
    }
}
