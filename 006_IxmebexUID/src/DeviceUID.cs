/*
 * Defines the device branch of reference-frame UIDs: DeviceUID and a chain of subclasses, each
 * adding only a type, a short Name and a ToString prefix to the 64-bit value. Only DeviceUID
 * declares CategoryName, so every class here reports "Device" as its category, while Name gives
 * each its own key in BaseUID's table. DeviceUID.GetDerivedTypes walks its children's static lists
 * recursively to describe the branch.
 */
using System;

namespace Ixmebex.UID
{
    /// <summary>
    /// Being a ReferenceFrameUID, any DeviceUID passes the as ReferenceFrameUID cast in
    /// BaseUID.GenerateReferenceFrameUID, so that method can create a device type that has a public
    /// parameterless constructor.
    /// </summary>
    [Serializable]
    public class DeviceUID : ReferenceFrameUID
    {
        public DeviceUID()
            : base()
        {
        }

        public DeviceUID(long nValue)
            : base(nValue)
        {
        }

        public DeviceUID(UIDType tUID)
            : base(tUID)
        {
        }

        /// <summary>
        /// The subclasses here declare only Name, so AcousticDeviceUID.CategoryName and the rest
        /// bind to this "Device" at compile time.
        /// </summary>
        public static new string CategoryName { get { return "Device"; } }


        public static new string Name { get { return CategoryName; } }


        public override string ToString()
        {
            return string.Format("DeviceUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        /// <summary>
        /// Starts with DeviceUID, then appends fourteen child lists in this order.
        /// AcousticDeviceUID's list in turn pulls in the transceiver and beacon lists, so the
        /// result is depth-first.
        /// </summary>
        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            System.Collections.Generic.List<Type> r = new System.Collections.Generic.List<Type>
                {
                    typeof(DeviceUID)
                };

            r.AddRange(AcousticDeviceUID.GetDerivedTypes());
            r.AddRange(PositionDeviceUID.GetDerivedTypes());
            r.AddRange(PitchRollDeviceUID.GetDerivedTypes());
            r.AddRange(HeadingDeviceUID.GetDerivedTypes());
            r.AddRange(DepthDeviceUID.GetDerivedTypes());
            r.AddRange(ReportDeviceUID.GetDerivedTypes());
            r.AddRange(GenericDeviceUID.GetDerivedTypes());
            r.AddRange(NavControllerDeviceUID.GetDerivedTypes());
            r.AddRange(TODDeviceUID.GetDerivedTypes());
            r.AddRange(PANDeviceUID.GetDerivedTypes());
            r.AddRange(RCDDeviceUID.GetDerivedTypes());
            r.AddRange(TELDETRADeviceUID.GetDerivedTypes());
            r.AddRange(ScoutAHRSDeviceUID.GetDerivedTypes());
            r.AddRange(ERA_DeviceUID.GetDerivedTypes());

            return r;
        }
    }

    /// <summary>
    /// Name is "Acoustic", so BaseUID's friendly-name lookups map "Acoustic" to this class.
    /// </summary>
    [Serializable]
    public class AcousticDeviceUID : DeviceUID
    {
        public AcousticDeviceUID()
            : base()
        {
        }

        public AcousticDeviceUID(long nValue)
            : base(nValue)
        {
        }

        public AcousticDeviceUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string Name { get { return "Acoustic"; } }


        public override string ToString()
        {
            return string.Format("AcousticDeviceUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        /// <summary>
        /// Lists itself, then TransceiverDeviceUID's list, then BeaconDeviceUID's.
        /// </summary>
        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            System.Collections.Generic.List<Type> r = new System.Collections.Generic.List<Type>
                {
                    typeof(AcousticDeviceUID)
                };

            r.AddRange(TransceiverDeviceUID.GetDerivedTypes());
            r.AddRange(BeaconDeviceUID.GetDerivedTypes());

            return r;
        }
    }

    /// <summary>
    /// Derives from TransceiverDeviceUID, declared further down, which C# allows. It inherits
    /// GetStaticHashCode, which hashes GetType(), so an instance still hashes its own full type
    /// name.
    /// </summary>
    [Serializable]
    public class iWandDeviceUID : TransceiverDeviceUID
    {
        public iWandDeviceUID()
            : base()
        {
        }

        public iWandDeviceUID(long nValue)
            : base(nValue)
        {
        }

        public iWandDeviceUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string Name { get { return "iWand"; } }


        public override string ToString()
        {
            return string.Format("iWandDeviceUID: {0}", ValueAsBase64String());
        }
    }

    /// <summary>
    /// Sits under AcousticDeviceUID, with iWandDeviceUID and GyroTransceiverDeviceUID deriving from
    /// it.
    /// </summary>
    [Serializable]
    public class TransceiverDeviceUID : AcousticDeviceUID
    {
        public TransceiverDeviceUID()
            : base()
        {
        }

        public TransceiverDeviceUID(long nValue)
            : base(nValue)
        {
        }

        public TransceiverDeviceUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string Name { get { return "Transceiver"; } }


        public override string ToString()
        {
            return string.Format("TransceiverDeviceUID: {0}", ValueAsBase64String());
        }

        /// <summary>
        /// Every override has this same body; GetType() is evaluated on the instance, so each
        /// subclass gets its own type's hash through it.
        /// </summary>
        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(TransceiverDeviceUID)
                };
        }
    }

    /// <summary>
    /// The short name "GyroTransceiver" and its own ToString prefix set it apart from
    /// TransceiverDeviceUID, though equality still ignores the type.
    /// </summary>
    [Serializable]
    public class GyroTransceiverDeviceUID : TransceiverDeviceUID
    {
        public GyroTransceiverDeviceUID()
            : base()
        {

        }

        public GyroTransceiverDeviceUID(long nValue)
            : base(nValue)
        {

        }

        public GyroTransceiverDeviceUID(UIDType tUID)
            : base(tUID)
        {

        }

        public static new string Name { get { return "GyroTransceiver"; } }

        public override string ToString()
        {
            return string.Format("GyroTransceiverDeviceUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
                {
                    typeof(TransceiverDeviceUID)
                };
        }


    }

    /// <summary>
    /// Sibling of TransceiverDeviceUID under AcousticDeviceUID, with short name "Beacon".
    /// </summary>
    [Serializable]
    public class BeaconDeviceUID : AcousticDeviceUID
    {
        public BeaconDeviceUID()
            : base()
        {
        }


        public BeaconDeviceUID(long nValue)
            : base(nValue)
        {
        }

        public BeaconDeviceUID(UIDType tUID)
            : base(tUID)
        {
        }

        public static new string Name { get { return "Beacon"; } }


        public override string ToString()
        {
            return string.Format("BeaconDeviceUID: {0}", ValueAsBase64String());
        }

        public override int GetStaticHashCode()
        {
            return GetType().ToString().GetHashCode();
        }

        public static new System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            return new System.Collections.Generic.List<Type>
        {
            typeof(BeaconDeviceUID)
        };
        }
    }

}
