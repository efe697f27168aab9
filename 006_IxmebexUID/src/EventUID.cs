/*
 * Marks a 64-bit value as an EventUID, a leaf under DataObjectUID whose GetDerivedTypes lists only
 * itself.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class EventUID : DataObjectUID
    {
        public EventUID()
            : base()
        {
        }

        public EventUID(long nValue)
            : base(nValue)
        {
        }

        public EventUID(UIDType tUID)
            : base(tUID)
        {
        }

        /// <summary>
        /// "Event" sits in BaseUID's table next to this type, so the friendly-name lookups map
        /// "Event" to "Ixmebex.UID.EventUID".
        /// </summary>
        public static new string CategoryName { get { return "Event"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("EventUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(EventUID)
                };
        }
    }
}
