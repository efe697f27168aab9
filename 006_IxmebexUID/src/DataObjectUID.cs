/*
 * Heads the data-object branch of UIDs and adds no state to BaseUID. Its static GetDerivedTypes
 * gathers eight child lists after its own entry, and BaseUID.GetDerivedTypes appends the result
 * after the PhysicalObjectUID branch.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class DataObjectUID : BaseUID
    {
        public DataObjectUID()
            : base()
        {
        }

        public DataObjectUID(long nValue)
            : base(nValue)
        {
        }

        public DataObjectUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string CategoryName { get { return "DataObject"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("DataObjectUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            System.Collections.Generic.List<Type> r = new System.Collections.Generic.List<Type> { typeof(DataObjectUID) };

            // Written fully qualified so it names the type rather than BaseUID's inherited static
            // field of the same name.
            r.AddRange(Ixmebex.UID.PerProcessUID.GetDerivedTypes());
            r.AddRange(AcousticCycleUID.GetDerivedTypes());
            r.AddRange(AcousticEventUID.GetDerivedTypes());
            r.AddRange(AlarmUID.GetDerivedTypes());
            r.AddRange(AlarmStateChangeUID.GetDerivedTypes());
            r.AddRange(EventUID.GetDerivedTypes());
            r.AddRange(ObservationUID.GetDerivedTypes());
            r.AddRange(AssociationUID.GetDerivedTypes());

            return r;
        }
    }
}
