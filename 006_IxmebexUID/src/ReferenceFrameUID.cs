/*
 * Builds the reference-frame branch of the UID class hierarchy under PhysicalObjectUID: a general
 * frame type, an abstract vehicle branch with an abstract surface-vessel branch inside it, and
 * leaf frame types beside them. Each class passes its UIDType constructor to its base. Each class
 * also overrides ToString and GetStaticHashCode and declares a static CategoryName/Name pair. Each
 * static GetDerivedTypes returns its own type followed by the lists of its subclasses, so one call
 * on ReferenceFrameUID walks the whole branch. A few constructors give the base a fixed constant
 * instead of their argument or the base default.
 */
using System;
using System.Collections.Generic;

namespace Ixmebex.UID
{
    [Serializable]
    public class ReferenceFrameUID :  PhysicalObjectUID
    {
        #region Constructor
        /// <summary>
        /// Leaves the value to the parameterless PhysicalObjectUID constructor.
        /// </summary>
        public ReferenceFrameUID()
        { 
            
        }
        public ReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public ReferenceFrameUID(UIDType tUID) : base(tUID)
        {
        }
        /// <summary>
        /// Each class in this file overrides ToString with its own class name as prefix, so the
        /// text shows the concrete UID type ahead of the Base64 value.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        /// <summary>
        /// Name just returns CategoryName. Being static, both are resolved by the class named in
        /// the call, not by the runtime type of an instance, which is why every subclass declares
        /// its own pair.
        /// </summary>
        public static string Name { get { return ReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "ReferenceFrame"; } }
        #endregion
        #region From BaseUID

        /// <summary>
        /// Hashes the full name of the runtime type, so every instance of one class gives the same
        /// number whatever its value. string.GetHashCode is not guaranteed to match across
        /// processes or runtime versions, so this number is not guaranteed to be the same in
        /// another run.
        /// </summary>
        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// Builds the list depth-first in call order, with each type ahead of its subclasses.
        /// Traced through this file, it runs ReferenceFrameUID, Vehicle, SurfaceVessel, Rig, Ship,
        /// ROV, Structure, Diver, then DeviceUID's list, then WayPoint, DPRefWayPoint, World,
        /// BeaconGroup, Array and VehicleReferencePoint: 14 entries from this file plus whatever
        /// DeviceUID returns. A new subclass appears here only if some GetDerivedTypes in this
        /// chain adds it.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(ReferenceFrameUID));
            derivedTypes.AddRange(VehicleReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(DeviceUID.GetDerivedTypes());
            derivedTypes.AddRange(WayPointReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(WorldReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(BeaconGroupReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(ArrayReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(VehicleReferencePointReferenceFrameUID.GetDerivedTypes());
            
            return derivedTypes;
        }
        #endregion
    }

    /// <summary>
    /// Abstract, so it is built only as part of a subclass; its constructors exist to pass the
    /// value on up the chain.
    /// </summary>
    [Serializable]
    public abstract class VehicleReferenceFrameUID : ReferenceFrameUID
    {
        #region Constructor
        public VehicleReferenceFrameUID()
        {

        }
        public VehicleReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public VehicleReferenceFrameUID(UIDType tUID) : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("VehicleReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return VehicleReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "Vehicle"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// Returns seven entries: this abstract type itself, SurfaceVessel's three (itself, Rig,
        /// Ship), then ROV, Structure and Diver.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(VehicleReferenceFrameUID));
            derivedTypes.AddRange(SurfaceVesselReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(ROVReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(StructureReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(DiverReferenceFrameUID.GetDerivedTypes());
            return derivedTypes;
        }
        #endregion
    }

    [Serializable]
    public class WorldReferenceFrameUID : ReferenceFrameUID
    {
        #region Constructors
        /// <summary>
        /// Passes a fixed constant to the base, so every World UID made this way carries the same
        /// value; WorldUID below is built through this constructor.
        /// </summary>
        public WorldReferenceFrameUID() : base(4582345345)
        {

        }
        /// <summary>
        /// Also passes the fixed constant rather than nValue, so new WorldReferenceFrameUID(5) ends
        /// up with the same value as new WorldReferenceFrameUID(); the UIDType constructor is the
        /// only one here that hands other input to the base.
        /// </summary>
        public WorldReferenceFrameUID(Int64 nValue) : base(4582345345)
        {
        }
        public WorldReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        /// <summary>
        /// A shared instance, created through the parameterless constructor when the class is first
        /// initialized, so it holds the fixed constant above.
        /// </summary>
        public static WorldReferenceFrameUID WorldUID = new WorldReferenceFrameUID();

        public override string ToString()
        {
            return string.Format("WorldReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return WorldReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "World"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(WorldReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }

    /// <summary>
    /// A subclass of WayPointReferenceFrameUID, declared ahead of its base in this file. Its
    /// parameterless and Int64 constructors both give the base a fixed constant, one less than the
    /// World constant.
    /// </summary>
    [Serializable]
    public class DPRefWayPointReferenceFrameUID : WayPointReferenceFrameUID
    {
        #region Constructors
        public DPRefWayPointReferenceFrameUID() : base(4582345344)
        {

        }
        /// <summary>
        /// Passes the constant rather than nValue, and WayPointReferenceFrameUID(Int64) forwards it
        /// further up, so every instance built from an Int64 shares the parameterless constructor's
        /// value.
        /// </summary>
        public DPRefWayPointReferenceFrameUID(Int64 nValue) : base(4582345344)
        {
        }
        public DPRefWayPointReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("DPRefWayPointReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return DPRefWayPointReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "DPRefWayPoint"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(DPRefWayPointReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }


    /// <summary>
    /// A concrete way-point frame type that is also the base of DPRefWayPointReferenceFrameUID; its
    /// parameterless constructor uses the base default rather than a fixed value.
    /// </summary>
    [Serializable]
    public class WayPointReferenceFrameUID : ReferenceFrameUID
    {
         #region Constructors
        public WayPointReferenceFrameUID()
        {

        }
        public WayPointReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public WayPointReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("WayPointReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return WayPointReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "WayPoint"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// Returns two entries: this type, then DPRefWayPointReferenceFrameUID.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(WayPointReferenceFrameUID));
            
            derivedTypes.AddRange(DPRefWayPointReferenceFrameUID.GetDerivedTypes());
            return  derivedTypes;
        }
        #endregion
    }
    /// <summary>
    /// A leaf type whose constructors all defer to ReferenceFrameUID;
    /// ReferenceFrameUID.GetDerivedTypes adds it last.
    /// </summary>
    [Serializable]
    public class VehicleReferencePointReferenceFrameUID : ReferenceFrameUID
    {
        #region Constructor
        public VehicleReferencePointReferenceFrameUID()
        {

        }
        public VehicleReferencePointReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public VehicleReferencePointReferenceFrameUID(UIDType tUID) : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("VehicleReferencePointReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return VehicleReferencePointReferenceFrameUID.CategoryName; } }
        /// <summary>
        /// Short category text that differs from the class name ToString prints.
        /// </summary>
        public static string CategoryName { get { return "VRef"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(VehicleReferencePointReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }


    /// <summary>
    /// ReferenceFrameUID.GetDerivedTypes does not add this type, so the list built there does not
    /// contain it; its constructors all defer to the base.
    /// </summary>
    [Serializable]
    public class TemporaryReferenceFrameUID : ReferenceFrameUID
    {
        #region Constructor
        public TemporaryReferenceFrameUID()
        { 

        }
        public TemporaryReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public TemporaryReferenceFrameUID(UIDType tUID) : base(tUID)
        {
        }

        public override string ToString()
        {
            return string.Format("TemporaryReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return TemporaryReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "World"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(TemporaryReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }

    [Serializable]
    public class BeaconGroupReferenceFrameUID : ReferenceFrameUID
    {
        #region Constructors
        /// <summary>
        /// Only this parameterless constructor uses a fixed constant. The Int64 constructor below
        /// forwards nValue, so beacon group UIDs built from numbers can differ from each other.
        /// </summary>
        public BeaconGroupReferenceFrameUID() : base(4582345342)
        {

        }
        public BeaconGroupReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public BeaconGroupReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("BeaconGroupReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return BeaconGroupReferenceFrameUID.CategoryName; } }
        /// <summary>
        /// Unlike the other category names in these files, this one contains a space.
        /// </summary>
        public static string CategoryName { get { return "Beacon Group"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(BeaconGroupReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }

    [Serializable]
    public class ArrayReferenceFrameUID : ReferenceFrameUID
    {
        #region Constructors
        /// <summary>
        /// Fixed constant for the parameterless case only; the Int64 and UIDType constructors pass
        /// their argument through unchanged.
        /// </summary>
        public ArrayReferenceFrameUID() : base(4582345343)
        {

        }
        public ArrayReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public ArrayReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("ArrayReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return ArrayReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "Array"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(ArrayReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }
    //--------
    //--------
    [Serializable]
    public abstract class SurfaceVesselReferenceFrameUID : VehicleReferenceFrameUID
    {
        #region Constructor
        /// <summary>
        /// Abstract like its vehicle base, so these constructors run only as part of building a
        /// subclass such as Rig or Ship.
        /// </summary>
        public SurfaceVesselReferenceFrameUID()
        {

        }
        public SurfaceVesselReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public SurfaceVesselReferenceFrameUID(UIDType tUID) : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("SurfaceVesselReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return SurfaceVesselReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "SurfaceVessel"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// Returns three entries: this abstract type, then RigReferenceFrameUID and
        /// ShipReferenceFrameUID, each of which lists only itself.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(SurfaceVesselReferenceFrameUID));
            derivedTypes.AddRange(RigReferenceFrameUID.GetDerivedTypes());
            derivedTypes.AddRange(ShipReferenceFrameUID.GetDerivedTypes());
            return derivedTypes;
        }

        #endregion
    }

    /// <summary>
    /// A leaf under the abstract surface-vessel type; every constructor forwards to it unchanged.
    /// </summary>
    [Serializable]
    public class RigReferenceFrameUID : SurfaceVesselReferenceFrameUID
    {
        #region Constructors
        public RigReferenceFrameUID()
        {

        }
        public RigReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public RigReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("RigReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return RigReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "Rig"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(RigReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }

    /// <summary>
    /// A second leaf under the surface-vessel type, built the same way as the rig type.
    /// </summary>
    [Serializable]
    public class ShipReferenceFrameUID : SurfaceVesselReferenceFrameUID
    {
        #region Constructors
        public ShipReferenceFrameUID()
        {

        }
        public ShipReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public ShipReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("ShipReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return ShipReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "Ship"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(ShipReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }
    //--------
    [Serializable]
    public class ROVReferenceFrameUID : VehicleReferenceFrameUID
    {
        #region Constructors
        /// <summary>
        /// A direct concrete child of the abstract vehicle type; it relies on the base default
        /// value.
        /// </summary>
        public ROVReferenceFrameUID()
        {

        }
        public ROVReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public ROVReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("ROVReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return ROVReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "ROV"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(ROVReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }
    //--------
    [Serializable]
    public class StructureReferenceFrameUID : VehicleReferenceFrameUID
    {
        #region Constructors
        /// <summary>
        /// A concrete vehicle subtype with no fixed value; each constructor defers to the vehicle
        /// base.
        /// </summary>
        public StructureReferenceFrameUID()
        {

        }
        public StructureReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public StructureReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("StructureReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return StructureReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "Structure"; } }
        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(StructureReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }
    //--------
    [Serializable]
    public class DiverReferenceFrameUID : VehicleReferenceFrameUID
    {
        #region Constructors
        /// <summary>
        /// The last vehicle subtype that VehicleReferenceFrameUID.GetDerivedTypes lists.
        /// </summary>
        public DiverReferenceFrameUID()
        {

        }
        public DiverReferenceFrameUID(Int64 nValue) : base(nValue)
        {
        }
        public DiverReferenceFrameUID(UIDType tUID)
            : base(tUID)
        {
        }
        public override string ToString()
        {
            return string.Format("DiverReferenceFrameUID: {0}", this.ValueAsBase64String());
        }
        public static string Name { get { return DiverReferenceFrameUID.CategoryName; } }
        public static string CategoryName { get { return "Diver"; } }

        #endregion
        #region From BaseUID

        public override int GetStaticHashCode() { return GetType().ToString().GetHashCode(); }
        /// <summary>
        /// Lists only itself, since nothing in this file derives from it.
        /// </summary>
        public static List<Type> GetDerivedTypes()
        {
            List<Type> derivedTypes = new List<Type>();
            derivedTypes.Add(typeof(DiverReferenceFrameUID));
            return derivedTypes;
        }
        #endregion
    }
    
}
