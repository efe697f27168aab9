/*
 * A DataObjectUID subclass that exists to be told apart by type: BaseUID rebuilds it from the
 * stored full name "Ixmebex.UID.AlarmUID" or from that name's hash.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class AlarmUID : DataObjectUID
    {
        public AlarmUID()
            : base()
        {
        }

        public AlarmUID(long nValue)
            : base(nValue)
        {
        }

        public AlarmUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string CategoryName { get { return "Alarm"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("AlarmUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            // Hashes the runtime type's full name, the same number GenerateUIDFromHashCode
            // compares against its table.
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(AlarmUID)
                };
        }
    }
}
