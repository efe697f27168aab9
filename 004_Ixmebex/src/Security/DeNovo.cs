/*
 * Defines a fixed 512-byte record of product settings, limits and feature flags, laid out so it
 * can be marshalled to and from unmanaged memory byte for byte. Each field has its own 4-byte
 * slot: enums and integers are 32-bit values, and flags are 4-byte Win32 BOOLs. The copy
 * constructor, Equals(object) and GetHashCode each go through the same fields, so two records that
 * compare equal also hash alike. The == and != operators and the two-argument Equals all lead to
 * Equals(object), which writes any exception to Trace and reports false instead of throwing. A new
 * field needs the next free offset and an entry in all three of those member lists.
 */
namespace Ixmebex.Security
{
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System;

    /// <summary>
    /// Size = 512 fixes the unmanaged size at 512 bytes, although the last mapped field ends at
    /// byte 340, so bytes 340 to 511 belong to no field and new fields can be added without
    /// changing the size. Explicit offsets make the marshalled layout independent of declaration
    /// order. Giving two fields the same offset would make them overlap and read each other's
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct DeNovo
    {
        /// <summary>
        /// Enum fields are marshalled as I4, so each takes exactly four bytes and its values must
        /// fit a signed 32-bit integer; GetHashCode casts them straight to int.
        /// </summary>
        [FieldOffset(0)] [MarshalAs(UnmanagedType.I4)] public eProductMapType eType;
        /// <summary>
        /// Unsigned U4 fields such as Version are reinterpreted by an unchecked cast to int in
        /// GetHashCode. For example, 3000000000 hashes as -1294967296, with no overflow error.
        /// </summary>
        [FieldOffset(4)] [MarshalAs(UnmanagedType.U4)] public UInt32 Version;
        [FieldOffset(8)] [MarshalAs(UnmanagedType.I4)] public eDeNovoProductType DeNovoType;
        [FieldOffset(12)] [MarshalAs(UnmanagedType.I4)] public eKeyType DeNovoKeyType;
        [FieldOffset(16)] [MarshalAs(UnmanagedType.U4)] public UInt32 ExpiryCountDown;
        /// <summary>
        /// UnmanagedType.Bool maps each flag to a 4-byte Win32 BOOL, which is why every flag moves
        /// the offset on by four. When a BOOL is read back, any nonzero 32-bit value becomes true.
        /// </summary>
        [FieldOffset(20)] [MarshalAs(UnmanagedType.Bool)] public bool LUSBL;
        [FieldOffset(24)] [MarshalAs(UnmanagedType.Bool)] public bool Engineering;
        [FieldOffset(28)] [MarshalAs(UnmanagedType.Bool)] public bool DualRedundant;
        [FieldOffset(32)] [MarshalAs(UnmanagedType.Bool)] public bool MRAMS;
        [FieldOffset(36)] [MarshalAs(UnmanagedType.Bool)] public bool Geodesy;
        [FieldOffset(40)] [MarshalAs(UnmanagedType.Bool)] public bool RemoteControl;
        /// <summary>
        /// ExpiryInfo and Status are signed 32-bit values, so they go into the hash directly with
        /// no cast.
        /// </summary>
        [FieldOffset(44)] [MarshalAs(UnmanagedType.I4)] public Int32 ExpiryInfo;
        [FieldOffset(48)] [MarshalAs(UnmanagedType.I4)] public Int32 Status;
        [FieldOffset(52)] [MarshalAs(UnmanagedType.Bool)] public bool ThirdPartyAttitude;
        [FieldOffset(56)] [MarshalAs(UnmanagedType.Bool)] public bool DPINS;
        [FieldOffset(60)] [MarshalAs(UnmanagedType.I4)] public eExpiryType ExpiryType;
        [FieldOffset(64)] [MarshalAs(UnmanagedType.Bool)] public bool Survey;
        [FieldOffset(68)] [MarshalAs(UnmanagedType.Bool)] public bool RiserProfiling;
        [FieldOffset(72)] [MarshalAs(UnmanagedType.Bool)] public bool SubseaTELDETRA;
        [FieldOffset(76)] [MarshalAs(UnmanagedType.Bool)] public bool Replay;
        [FieldOffset(80)] [MarshalAs(UnmanagedType.Bool)] public bool Reprocess;
        [FieldOffset(84)] [MarshalAs(UnmanagedType.Bool)] public bool LBL; 
        [FieldOffset(88)] [MarshalAs(UnmanagedType.Bool)] public bool MultiUser;
        [FieldOffset(92)] [MarshalAs(UnmanagedType.Bool)] public bool RawData;
        [FieldOffset(96)] [MarshalAs(UnmanagedType.Bool)] public bool HPRBcn;
        [FieldOffset(100)] [MarshalAs(UnmanagedType.Bool)] public bool PCSerialPorts;
        /// <summary>
        /// MaxRange and MaxTargets are unsigned 32-bit counts; like every field here, they take
        /// part in equality, so two records that differ only in a limit are treated as different.
        /// </summary>
        [FieldOffset(104)] [MarshalAs(UnmanagedType.U4)] public UInt32 MaxRange;
        [FieldOffset(108)] [MarshalAs(UnmanagedType.U4)] public UInt32 MaxTargets;
        [FieldOffset(112)] [MarshalAs(UnmanagedType.Bool)] public bool C6Beacon;
        [FieldOffset(116)] [MarshalAs(UnmanagedType.Bool)] public bool C5Beacon;
        [FieldOffset(120)] [MarshalAs(UnmanagedType.Bool)] public bool DPT6Beacon;
        [FieldOffset(124)] [MarshalAs(UnmanagedType.Bool)] public bool DPTBeacon;
        [FieldOffset(128)] [MarshalAs(UnmanagedType.Bool)] public bool DPT6iBeacon;
        [FieldOffset(132)] [MarshalAs(UnmanagedType.Bool)] public bool DPTiBeacon;
        [FieldOffset(136)] [MarshalAs(UnmanagedType.Bool)] public bool GC6Beacon;
        [FieldOffset(140)] [MarshalAs(UnmanagedType.Bool)] public bool GC5Beacon;
        [FieldOffset(144)] [MarshalAs(UnmanagedType.Bool)] public bool WSM6Beacon;
        [FieldOffset(148)] [MarshalAs(UnmanagedType.Bool)] public bool WSM6PlusBeacon;
        [FieldOffset(152)] [MarshalAs(UnmanagedType.Bool)] public bool WSMBeacon;
        [FieldOffset(156)] [MarshalAs(UnmanagedType.Bool)] public bool WMTBeacon;
        [FieldOffset(160)] [MarshalAs(UnmanagedType.Bool)] public bool PVTBeacon;
        [FieldOffset(164)] [MarshalAs(UnmanagedType.Bool)] public bool NanoBeacon;
        [FieldOffset(168)] [MarshalAs(UnmanagedType.Bool)] public bool SSTBeacon;
        [FieldOffset(172)] [MarshalAs(UnmanagedType.Bool)] public bool OBCBeacon;
        [FieldOffset(176)] [MarshalAs(UnmanagedType.Bool)] public bool PGTBeacon;
        [FieldOffset(180)] [MarshalAs(UnmanagedType.Bool)] public bool AODCBeacon;
        [FieldOffset(184)] [MarshalAs(UnmanagedType.Bool)] public bool ChartBackdrops;
        [FieldOffset(188)] [MarshalAs(UnmanagedType.Bool)] public bool BPTBeacon;
        [FieldOffset(192)] [MarshalAs(UnmanagedType.Bool)] public bool AvTrak2Beacon;
        [FieldOffset(196)] [MarshalAs(UnmanagedType.Bool)] public bool AvTrak6Beacon;
        [FieldOffset(200)] [MarshalAs(UnmanagedType.Bool)] public bool USBL;
        [FieldOffset(204)] [MarshalAs(UnmanagedType.Bool)] public bool RovNav6Beacon;
        [FieldOffset(208)] [MarshalAs(UnmanagedType.Bool)] public bool RovNav5Beacon;
        [FieldOffset(212)] [MarshalAs(UnmanagedType.Bool)] public bool FrequencyBandLMF;
        [FieldOffset(216)] [MarshalAs(UnmanagedType.Bool)] public bool FrequencyBandMF;
        [FieldOffset(220)] [MarshalAs(UnmanagedType.Bool)] public bool FrequencyBandHF;
        [FieldOffset(224)] [MarshalAs(UnmanagedType.Bool)] public bool OBC;
        [FieldOffset(228)] [MarshalAs(UnmanagedType.Bool)] public bool LockJobInTracking;
        /// <summary>
        /// MaxVehicleNum and MaxTcvrNum sit between flags but still use 4-byte U4 slots, so the
        /// 4-byte spacing of offsets holds across the whole record.
        /// </summary>
        [FieldOffset(232)] [MarshalAs(UnmanagedType.U4)] public UInt32 MaxVehicleNum;
        [FieldOffset(236)] [MarshalAs(UnmanagedType.U4)] public UInt32 MaxTcvrNum;
        [FieldOffset(240)] [MarshalAs(UnmanagedType.Bool)] public bool SingleJobOnly;
        [FieldOffset(244)] [MarshalAs(UnmanagedType.Bool)] public bool DP;
        [FieldOffset(248)] [MarshalAs(UnmanagedType.Bool)] public bool ShowReferenceFrames;
        [FieldOffset(252)] [MarshalAs(UnmanagedType.Bool)] public bool WRTBeacon;
        [FieldOffset(256)] [MarshalAs(UnmanagedType.Bool)] public bool PGT6Beacon;
        [FieldOffset(260)] [MarshalAs(UnmanagedType.Bool)] public bool C6MegaBeacon;
        [FieldOffset(264)] [MarshalAs(UnmanagedType.Bool)] public bool SST6Beacon;
        [FieldOffset(268)] [MarshalAs(UnmanagedType.Bool)] public bool TelemetryTracking;
        [FieldOffset(272)] [MarshalAs(UnmanagedType.Bool)] public bool DPFixedFlag;
        [FieldOffset(276)] [MarshalAs(UnmanagedType.Bool)] public bool LRTBeacon;
        [FieldOffset(280)] [MarshalAs(UnmanagedType.Bool)] public bool Avtrack6NanoBeacon;
        [FieldOffset(284)] [MarshalAs(UnmanagedType.Bool)] public bool OfficeVariant;
        [FieldOffset(288)] [MarshalAs(UnmanagedType.Bool)] public bool PanPort;
        [FieldOffset(292)] [MarshalAs(UnmanagedType.Bool)] public bool DMBeacon;
        [FieldOffset(296)] [MarshalAs(UnmanagedType.Bool)] public bool RemoteMonitoring;
        [FieldOffset(300)] [MarshalAs(UnmanagedType.Bool)] public bool UDP;
        [FieldOffset(304)] [MarshalAs(UnmanagedType.Bool)] public bool DeploymentMachine;
        [FieldOffset(308)] [MarshalAs(UnmanagedType.Bool)] public bool Release6Beacon;
        [FieldOffset(312)] [MarshalAs(UnmanagedType.Bool)] public bool AverageFixTool;
        [FieldOffset(316)] [MarshalAs(UnmanagedType.Bool)] public bool RoboticsPack;
        [FieldOffset(320)] [MarshalAs(UnmanagedType.Bool)] public bool ExtendedRangePack;
        [FieldOffset(324)] [MarshalAs(UnmanagedType.Bool)] public bool VehicleReferencePoints;
        [FieldOffset(328)] [MarshalAs(UnmanagedType.Bool)] public bool CIS;
        [FieldOffset(332)] [MarshalAs(UnmanagedType.Bool)] public bool SixGOemModem;
        /// <summary>
        /// This is the last mapped field: offset 336 plus four bytes ends at 340. A field added
        /// after it should take offset 340 and be added to the constructor, Equals and GetHashCode.
        /// If it is left out of Equals, two records that differ only in that field compare equal.
        /// </summary>
        [FieldOffset(336)] [MarshalAs(UnmanagedType.Bool)] public bool Nano6Beacon;

        /// <summary>
        /// Builds a new record by assigning each field from d one at a time. Because DeNovo is a
        /// struct, d arrives as a copy, and the new record shares nothing with the caller's value.
        /// A field left out of this list is not carried into the copy.
        /// </summary>
        public DeNovo(DeNovo d)
        {
            eType = d.eType;
            Version = d.Version;
            DeNovoType = d.DeNovoType;
            DeNovoKeyType = d.DeNovoKeyType;
            ExpiryCountDown = d.ExpiryCountDown;
            LUSBL = d.LUSBL;
            Engineering = d.Engineering;
            DualRedundant = d.DualRedundant;
            MRAMS = d.MRAMS;
            Geodesy = d.Geodesy;
            RemoteControl = d.RemoteControl;
            ExpiryInfo = d.ExpiryInfo;
            Status = d.Status;
            ThirdPartyAttitude = d.ThirdPartyAttitude;
            DPINS = d.DPINS;
            ExpiryType = d.ExpiryType;
            Survey = d.Survey;
            RiserProfiling = d.RiserProfiling;
            SubseaTELDETRA = d.SubseaTELDETRA;
            Replay = d.Replay;
            Reprocess = d.Reprocess;
            LBL = d.LBL;
            MultiUser = d.MultiUser;
            RawData = d.RawData;
            HPRBcn = d.HPRBcn;
            PCSerialPorts = d.PCSerialPorts;
            MaxRange = d.MaxRange;
            MaxTargets = d.MaxTargets;
            C6Beacon = d.C6Beacon;
            C5Beacon = d.C5Beacon;
            DPT6Beacon = d.DPT6Beacon;
            DPTBeacon = d.DPTBeacon;
            DPT6iBeacon = d.DPT6iBeacon;
            DPTiBeacon = d.DPTiBeacon;
            GC6Beacon = d.GC6Beacon;
            GC5Beacon = d.GC5Beacon;
            WSM6Beacon = d.WSM6Beacon;
            WSM6PlusBeacon = d.WSM6PlusBeacon;
            WSMBeacon = d.WSMBeacon;
            WMTBeacon = d.WMTBeacon;
            PVTBeacon = d.PVTBeacon;
            NanoBeacon = d.NanoBeacon;
            SSTBeacon = d.SSTBeacon;
            OBCBeacon = d.OBCBeacon;
            PGTBeacon = d.PGTBeacon;
            AODCBeacon = d.AODCBeacon;
            ChartBackdrops = d.ChartBackdrops;
            BPTBeacon = d.BPTBeacon;
            AvTrak2Beacon = d.AvTrak2Beacon;
            AvTrak6Beacon = d.AvTrak6Beacon;
            USBL = d.USBL;
            RovNav6Beacon = d.RovNav6Beacon;
            RovNav5Beacon = d.RovNav5Beacon;
            FrequencyBandLMF = d.FrequencyBandLMF;
            FrequencyBandMF = d.FrequencyBandMF;
            FrequencyBandHF = d.FrequencyBandHF;
            OBC = d.OBC;
            LockJobInTracking = d.LockJobInTracking;
            MaxVehicleNum = d.MaxVehicleNum;
            MaxTcvrNum = d.MaxTcvrNum;
            SingleJobOnly = d.SingleJobOnly;
            DP = d.DP;
            ShowReferenceFrames = d.ShowReferenceFrames;
            WRTBeacon = d.WRTBeacon;
            PGT6Beacon = d.PGT6Beacon;
            C6MegaBeacon = d.C6MegaBeacon;
            SST6Beacon = d.SST6Beacon;
            TelemetryTracking = d.TelemetryTracking;
            DPFixedFlag = d.DPFixedFlag;
            LRTBeacon = d.LRTBeacon;
            Avtrack6NanoBeacon = d.Avtrack6NanoBeacon;
            OfficeVariant = d.OfficeVariant;
            PanPort = d.PanPort;
            DMBeacon = d.DMBeacon;
            RemoteMonitoring = d.RemoteMonitoring;
            UDP = d.UDP;
            DeploymentMachine = d.DeploymentMachine;
            Release6Beacon = d.Release6Beacon;
            AverageFixTool = d.AverageFixTool;
            RoboticsPack = d.RoboticsPack;
            ExtendedRangePack = d.ExtendedRangePack;
            VehicleReferencePoints = d.VehicleReferencePoints;
            CIS = d.CIS;
            SixGOemModem = d.SixGOemModem;
            Nano6Beacon = d.Nano6Beacon;
        }

        /// <summary>
        /// Compares x with y and does not use the instance it is called on. x.Equals(y) boxes y and
        /// runs the field-by-field Equals(object) override, so the result matches what that
        /// override gives for the same pair.
        /// </summary>
        public bool Equals(DeNovo x, DeNovo y)
        {
            // Starts as false, so if an exception is caught below, the pair is reported as not
            // equal.
            bool r = false;

            try
            {
                r = x.Equals(y);
            }
            catch (Exception e)
            {
                // Writes the exception to Trace listeners; nothing is rethrown, and r keeps its
                // false value.
                Trace.WriteLine(e.ToString());
            }

            return r;
        }

        /// <summary>
        /// Returns true only when o is a DeNovo and every field matches this one. Unboxing throws
        /// for null or for any other type. The catch turns that into a Trace message and a false
        /// result, so callers never see the exception.
        /// </summary>
        public override bool Equals(object o)
        {
            bool b = false;

            try
            {
                // Unboxing copies the boxed value into d, so the comparison works on a local
                // snapshot rather than on the boxed object.
                DeNovo d = (DeNovo)o;

                // The && chain stops at the first field that differs, so records that differ in
                // eType cost only one comparison. Flags compare as managed bools, so a BOOL that
                // was marshalled in as any nonzero value already reads as true here.
                b = ((eType == d.eType)
                    && (Version == d.Version)
                    && (DeNovoType == d.DeNovoType)
                    && (DeNovoKeyType == d.DeNovoKeyType)
                    && (ExpiryCountDown == d.ExpiryCountDown)
                    && (LUSBL == d.LUSBL)
                    && (Engineering == d.Engineering)
                    && (DualRedundant == d.DualRedundant)
                    && (MRAMS == d.MRAMS)
                    && (Geodesy == d.Geodesy)
                    && (RemoteControl == d.RemoteControl)
                    && (ExpiryInfo == d.ExpiryInfo)
                    && (Status == d.Status)
                    && (ThirdPartyAttitude == d.ThirdPartyAttitude)
                    && (DPINS == d.DPINS)
                    && (ExpiryType == d.ExpiryType)
                    && (Survey == d.Survey)
                    && (RiserProfiling == d.RiserProfiling)
                    && (SubseaTELDETRA == d.SubseaTELDETRA)
                    && (Replay == d.Replay)
                    && (Reprocess == d.Reprocess)
                    && (LBL == d.LBL)
                    && (MultiUser == d.MultiUser)
                    && (RawData == d.RawData)
                    && (HPRBcn == d.HPRBcn)
                    && (PCSerialPorts == d.PCSerialPorts)
                    && (MaxRange == d.MaxRange)
                    && (MaxTargets == d.MaxTargets)
                    && (C6Beacon == d.C6Beacon)
                    && (C5Beacon == d.C5Beacon)
                    && (DPT6Beacon == d.DPT6Beacon)
                    && (DPTBeacon == d.DPTBeacon)
                    && (DPT6iBeacon == d.DPT6iBeacon)
                    && (DPTiBeacon == d.DPTiBeacon)
                    && (GC6Beacon == d.GC6Beacon)
                    && (GC5Beacon == d.GC5Beacon)
                    && (WSM6Beacon == d.WSM6Beacon)
                    && (WSM6PlusBeacon == d.WSM6PlusBeacon)
                    && (WSMBeacon == d.WSMBeacon)
                    && (WMTBeacon == d.WMTBeacon)
                    && (PVTBeacon == d.PVTBeacon)
                    && (NanoBeacon == d.NanoBeacon)
                    && (SSTBeacon == d.SSTBeacon)
                    && (OBCBeacon == d.OBCBeacon)
                    && (PGTBeacon == d.PGTBeacon)
                    && (AODCBeacon == d.AODCBeacon)
                    && (ChartBackdrops == d.ChartBackdrops)
                    && (BPTBeacon == d.BPTBeacon)
                    && (AvTrak6Beacon == d.AvTrak6Beacon)
                    && (AvTrak2Beacon == d.AvTrak2Beacon)
                    && (USBL == d.USBL)
                    && (RovNav6Beacon == d.RovNav6Beacon)
                    && (RovNav5Beacon == d.RovNav5Beacon)
                    && (FrequencyBandLMF == d.FrequencyBandLMF)
                    && (FrequencyBandMF == d.FrequencyBandMF)
                    && (FrequencyBandHF == d.FrequencyBandHF)
                    && (OBC == d.OBC)
                    && (LockJobInTracking == d.LockJobInTracking)
                    && (MaxVehicleNum == d.MaxVehicleNum)
                    && (MaxTcvrNum == d.MaxTcvrNum)
                    && (SingleJobOnly == d.SingleJobOnly)
                    && (DP == d.DP)
                    && (ShowReferenceFrames == d.ShowReferenceFrames)
                    && (WRTBeacon == d.WRTBeacon)
                    && (PGT6Beacon == d.PGT6Beacon)
                    && (C6MegaBeacon == d.C6MegaBeacon)
                    && (SST6Beacon == d.SST6Beacon)
                    && (TelemetryTracking == d.TelemetryTracking)  
                    && (DPFixedFlag == d.DPFixedFlag)
                    && (LRTBeacon == d.LRTBeacon)      
                    && (Avtrack6NanoBeacon == d.Avtrack6NanoBeacon)
                    && (OfficeVariant == d.OfficeVariant)
                    && (PanPort == d.PanPort)
                    && (DMBeacon == d.DMBeacon)
                    && (RemoteMonitoring == d.RemoteMonitoring)
                    && (UDP == d.UDP)
                    && (DeploymentMachine == d.DeploymentMachine)
                    && (Release6Beacon == d.Release6Beacon)
                    && (AverageFixTool == d.AverageFixTool)
                    && (RoboticsPack == d.RoboticsPack)
                    && (ExtendedRangePack == d.ExtendedRangePack)
                    && (VehicleReferencePoints == d.VehicleReferencePoints)
                    && (CIS == d.CIS)
                    && (SixGOemModem == d.SixGOemModem)
                    && (Nano6Beacon == d.Nano6Beacon)
                    );
            }
            catch (Exception e)
            {
                // Trace output is the only record of the failure; b stays false.
                Trace.WriteLine(e.ToString());
            }

            return b;
        }

        /// <summary>
        /// A.Equals(b) boxes b and calls the Equals(object) override, so == gives field-by-field
        /// value equality rather than reference equality.
        /// </summary>
        public static bool operator ==(DeNovo A, DeNovo b)
        {
            return (object)A == null ? (object)b == null : A.Equals(b); 
        }

        public static bool operator !=(DeNovo A, DeNovo b)
        {
            // Defined as the exact negation of ==, so for any pair exactly one of the two
            // operators is true.
            return !(A == b);
        }

        /// <summary>
        /// Folds the fields, in declaration order, into one int: each step multiplies the running
        /// value by 397 and XORs in the next field. It uses the same fields that Equals compares,
        /// so equal records always produce equal hashes, as dictionaries and hash sets need.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiply by 397 wrap around on overflow instead of
            // throwing OverflowException, even when the project is built with overflow checking.
            unchecked
            {
                // Worked example: eType = 1 starts the hash at 1. Version = 2 then gives 1*397 ^ 2
                // = 399. DeNovoType = 0 gives 399*397 ^ 0 = 158403, and the fold carries on
                // through the remaining fields.
                var hashCode = (int)eType;
                hashCode = (hashCode*397) ^ (int) Version;
                hashCode = (hashCode*397) ^ (int) DeNovoType;
                hashCode = (hashCode*397) ^ (int) DeNovoKeyType;
                hashCode = (hashCode*397) ^ (int) ExpiryCountDown;
                // bool.GetHashCode returns 1 for true and 0 for false, so each flag either flips
                // the lowest bit of the product or leaves it unchanged.
                hashCode = (hashCode*397) ^ LUSBL.GetHashCode();
                hashCode = (hashCode*397) ^ Engineering.GetHashCode();
                hashCode = (hashCode*397) ^ DualRedundant.GetHashCode();
                hashCode = (hashCode*397) ^ MRAMS.GetHashCode();
                hashCode = (hashCode*397) ^ Geodesy.GetHashCode();
                hashCode = (hashCode*397) ^ RemoteControl.GetHashCode();
                hashCode = (hashCode*397) ^ ExpiryInfo;
                hashCode = (hashCode*397) ^ Status;
                hashCode = (hashCode*397) ^ ThirdPartyAttitude.GetHashCode();
                hashCode = (hashCode*397) ^ DPINS.GetHashCode();
                hashCode = (hashCode*397) ^ (int) ExpiryType;
                hashCode = (hashCode*397) ^ Survey.GetHashCode();
                hashCode = (hashCode*397) ^ RiserProfiling.GetHashCode();
                hashCode = (hashCode*397) ^ SubseaTELDETRA.GetHashCode();
                hashCode = (hashCode*397) ^ Replay.GetHashCode();
                hashCode = (hashCode*397) ^ Reprocess.GetHashCode();
                hashCode = (hashCode*397) ^ LBL.GetHashCode();
                hashCode = (hashCode*397) ^ MultiUser.GetHashCode();
                hashCode = (hashCode*397) ^ RawData.GetHashCode();
                hashCode = (hashCode*397) ^ HPRBcn.GetHashCode();
                hashCode = (hashCode*397) ^ PCSerialPorts.GetHashCode();
                // A uint above 2147483647 becomes a negative int under this cast; that is
                // harmless, because only the bit pattern matters to the hash.
                hashCode = (hashCode*397) ^ (int) MaxRange;
                hashCode = (hashCode*397) ^ (int) MaxTargets;
                hashCode = (hashCode*397) ^ C6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ C5Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ DPT6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ DPTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ DPT6iBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ DPTiBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ GC6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ GC5Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ WSM6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ WSM6PlusBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ WSMBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ WMTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ PVTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ NanoBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ SSTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ OBCBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ PGTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ AODCBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ ChartBackdrops.GetHashCode();
                hashCode = (hashCode*397) ^ BPTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ AvTrak2Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ AvTrak6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ USBL.GetHashCode();
                hashCode = (hashCode*397) ^ RovNav6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ RovNav5Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ FrequencyBandLMF.GetHashCode();
                hashCode = (hashCode*397) ^ FrequencyBandMF.GetHashCode();
                hashCode = (hashCode*397) ^ FrequencyBandHF.GetHashCode();
                hashCode = (hashCode*397) ^ OBC.GetHashCode();
                hashCode = (hashCode*397) ^ LockJobInTracking.GetHashCode();
                // Multiplying by 397, an odd number, keeps the low bit of each earlier field's
                // contribution. Flags hashed long ago still affect the result after many later
                // steps.
                hashCode = (hashCode*397) ^ (int) MaxVehicleNum;
                hashCode = (hashCode*397) ^ (int) MaxTcvrNum;
                hashCode = (hashCode*397) ^ SingleJobOnly.GetHashCode();
                hashCode = (hashCode*397) ^ DP.GetHashCode();
                hashCode = (hashCode*397) ^ ShowReferenceFrames.GetHashCode();
                hashCode = (hashCode*397) ^ WRTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ PGT6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ C6MegaBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ SST6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ TelemetryTracking.GetHashCode();
                hashCode = (hashCode*397) ^ DPFixedFlag.GetHashCode();
                hashCode = (hashCode*397) ^ LRTBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ Avtrack6NanoBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ OfficeVariant.GetHashCode();
                hashCode = (hashCode*397) ^ PanPort.GetHashCode();
                hashCode = (hashCode*397) ^ DMBeacon.GetHashCode();
                hashCode = (hashCode*397) ^ RemoteMonitoring.GetHashCode();
                hashCode = (hashCode*397) ^ UDP.GetHashCode();
                hashCode = (hashCode*397) ^ DeploymentMachine.GetHashCode();
                hashCode = (hashCode*397) ^ Release6Beacon.GetHashCode();
                hashCode = (hashCode*397) ^ AverageFixTool.GetHashCode();
                hashCode = (hashCode*397) ^ RoboticsPack.GetHashCode();
                hashCode = (hashCode*397) ^ ExtendedRangePack.GetHashCode();
                hashCode = (hashCode*397) ^ VehicleReferencePoints.GetHashCode();
                hashCode = (hashCode*397) ^ CIS.GetHashCode();
                hashCode = (hashCode*397) ^ SixGOemModem.GetHashCode();
                hashCode = (hashCode*397) ^ Nano6Beacon.GetHashCode();
                // The result can be any int, negative included; callers should rely on it only for
                // hashing, not for ordering or range checks.
                return hashCode;
            }
        }
    }
}
