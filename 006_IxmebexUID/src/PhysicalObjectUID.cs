/*
 * Heads the branch of the UID hierarchy that holds DeviceUID and ReferenceFrameUID, beside
 * DataObjectUID, and adds no state of its own.
 */
using System;

namespace Ixmebex.UID
{
    [Serializable]
    public class PhysicalObjectUID : BaseUID
    {
        public PhysicalObjectUID()
            : base()
        {
        }

        public PhysicalObjectUID(long nValue)
            : base(nValue)
        {
        }

        public PhysicalObjectUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string CategoryName { get { return "PhysicalObject"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("PhysicalObjectUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        /// <summary>
        /// Puts itself first, then the device list, then the reference-frame list, each built by
        /// the same recursion. BaseUID.GetDerivedTypes places this whole list before the
        /// DataObjectUID one.
        /// </summary>
        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            System.Collections.Generic.List<Type> r = new System.Collections.Generic.List<Type> { typeof(PhysicalObjectUID) };

            r.AddRange(DeviceUID.GetDerivedTypes());
            r.AddRange(ReferenceFrameUID.GetDerivedTypes());

            return r;
        }
    }
}
