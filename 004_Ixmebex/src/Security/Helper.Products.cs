/*
 * Defines fixed 512-byte binary layouts for per-product license records and a union type, Product,
 * that overlays them all on the same bytes. Every record type declared here begins with an
 * eProductMapType at offset 0, so a caller can read eType through any view and then switch to the
 * matching one. The other fields of each record sit at explicit offsets; booleans are marshaled as
 * 4-byte Win32 BOOL values, which is why offsets step by 4. Fields with the same name, such as
 * Status, ExpiryType or ExpiryInfo, do not share an offset across record types. Any read must
 * therefore use the view that matches eType.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixmebex.Security
{
    /// <summary>
    /// Union of all product views: every member starts at offset 0, so the struct holds exactly one
    /// 512-byte record at a time, and assigning through one member overwrites the bytes every other
    /// member reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct Product
    {
        /// <summary>
        /// Writing RangerProduct and then reading, say, SurveyProduct reinterprets the same bytes
        /// under SurveyTool's offsets rather than converting anything.
        /// </summary>
        [FieldOffset(0)]
        public Ranger RangerProduct;
        [FieldOffset(0)]
        public Simple SimpleProduct;
        [FieldOffset(0)]
        public SurveyTool SurveyProduct;
        [FieldOffset(0)]
        public DeNovo DeNovoProduct;
        [FieldOffset(0)]
        public Fusion FusionProduct;
        [FieldOffset(0)]
        public TELDETRAApp TELDETRAAppsProduct;
        [FieldOffset(0)]
        public SimulatorApps SimulatorProduct;
        [FieldOffset(0)]
        public FourDNav FourDNavProduct;
        [FieldOffset(0)]
        public MetrologyApp MetrologyProduct;
        [FieldOffset(0)]
        public TimedSimple TimedSimpleProduct;
        [FieldOffset(0)]
        public SMARTApps SMARTProduct;
        [FieldOffset(0)]
        public Proteus ProteusProduct;
        [FieldOffset(0)]
        public HydroPosApp HydroPosProduct;
    };

    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct Ranger
    {
        /// <summary>
        /// Discriminator shared by position with every record type in this file; it stays readable
        /// whichever view of Product is used, and it decides which view's other fields are
        /// meaningful.
        /// </summary>
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        //Custom Fields

        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.U4)]
        public uint MaxTrackTpdr;

        /// <summary>
        /// UnmanagedType.Bool makes each flag a 4-byte value in marshaled form, so consecutive
        /// flags are 4 bytes apart rather than 1.
        /// </summary>
        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool MFTcvrs;

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ScoutTcvrs;

        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool HPRChannels;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool MFSonChannels;

        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool HFSonChannels;

        [FieldOffset(28), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Compatts;

        [FieldOffset(32), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool PingStacking;

        [FieldOffset(36), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool RgrDiagnostics;

        [FieldOffset(40), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool RgrMaxRangeUnlimited;

        /// <summary>
        /// In this record the key type comes after all the custom flags, at 44; the SurveyTool,
        /// SMARTApps, SimulatorApps, MetrologyApp and TimedSimple records keep theirs at 8, and
        /// Proteus keeps it at 12.
        /// </summary>
        [FieldOffset(44), MarshalAsAttribute(UnmanagedType.I4)]
        public eKeyType RgrKeyType;


        //Generic Fields

        [FieldOffset(48), MarshalAsAttribute(UnmanagedType.U4)]
        public uint ExpiryCountDown;

        /// <summary>
        /// Ranger's generic block runs from 48 to 63 in the order count-down, info, type, status.
        /// </summary>
        [FieldOffset(52), MarshalAsAttribute(UnmanagedType.I4)]
        public int ExpiryInfo;

        [FieldOffset(56), MarshalAsAttribute(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        /// <summary>
        /// Status ends the used area at byte 64; Size = 512 pads the remaining bytes so
        /// Marshal.SizeOf still reports 512 and the record matches Product.
        /// </summary>
        [FieldOffset(60), MarshalAsAttribute(UnmanagedType.I4)]
        public int Status;
    };

    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct Simple
    {
        /// <summary>
        /// This record has no key type, expiry or status fields; after eType it holds only flags,
        /// one per 4-byte slot.
        /// </summary>
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        //Custom Fields
        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool GdtSim;

        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool RayTrace;

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Casius;

        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool MonTpdrLogger;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool HptTerminal;

        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ArrayPlanningTool;

        [FieldOffset(28), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool DataAnalysisTool;

        [FieldOffset(32), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Tsunami;

        [FieldOffset(36), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool GdtSimAdv;

        [FieldOffset(40), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool HiPAPBoxinTool;

        [FieldOffset(44), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool SensorViewApp;

        [FieldOffset(48), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool SE46WhiteListing;

        /// <summary>
        /// Last used slot: the record occupies bytes 0 to 55 and the rest is padding up to the
        /// declared 512.
        /// </summary>
        [FieldOffset(52), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Casius2;
    };

    /// <summary>
    /// Same byte layout as TimedSimple from offset 0 to 27: eType, a type selector, a key type,
    /// count-down, info, expiry type and status.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct SurveyTool
    {
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        //Custom Fields

        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.I4)]
        public eSurveyToolType SurveyToolType;

        /// <summary>
        /// The selector at 4 and the key type here are both 4-byte signed enum values.
        /// </summary>
        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.I4)]
        public eKeyType SurveyToolKeyType;

        //Generic Fields

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.U4)]
        public uint ExpiryCountDown;

        /// <summary>
        /// Here ExpiryInfo precedes ExpiryType; the SMARTApps and SimulatorApps records use the
        /// reverse order at the same offsets 16 and 20.
        /// </summary>
        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.I4)]
        public int ExpiryInfo;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        /// <summary>
        /// Status at 24; the same bytes read through RangerProduct are HFSonChannels, and through
        /// MetrologyProduct they are Planning.
        /// </summary>
        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.I4)]
        public int Status;
    };

    /// <summary>
    /// Proteus has the widest set of fields in this file, ending at byte 152, and it is the only
    /// record with a Version field.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct Proteus
    {
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        /// <summary>
        /// Offset 4 holds Version here, while in the other records it holds a type selector or the
        /// first flag, so ProteusType lands one slot later at 8.
        /// </summary>
        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.U4)]
        public uint Version;

        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.I4)]
        public eProteusProductType ProteusType;

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.I4)]
        public eKeyType ProteusKeyType;

        /// <summary>
        /// The generic block here sits at 16 to 31 in the order count-down, type, info, status,
        /// four bytes later than in the SMARTApps and SimulatorApps records.
        /// </summary>
        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.U4)]
        public uint ExpiryCountDown;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.I4)]
        public int ExpiryInfo;

        /// <summary>
        /// Status at 28; the next slots hold unsigned capacity limits rather than flags.
        /// </summary>
        [FieldOffset(28), MarshalAsAttribute(UnmanagedType.I4)]
        public int Status;

        /// <summary>
        /// These counts and the range limit are U4, so they are always non-negative, and zero is a
        /// representable value.
        /// </summary>
        [FieldOffset(32), MarshalAsAttribute(UnmanagedType.U4)]
        public uint MaxVehiclesNum;

        [FieldOffset(36), MarshalAsAttribute(UnmanagedType.U4)]
        public uint MaxTargets;

        [FieldOffset(40), MarshalAsAttribute(UnmanagedType.U4)]
        public uint MaxTcvrNum;

        [FieldOffset(44), MarshalAsAttribute(UnmanagedType.U4)]
        public uint MaxLodestarNum;

        [FieldOffset(48), MarshalAsAttribute(UnmanagedType.U4)]
        public uint MaxDVLNum;

        [FieldOffset(52), MarshalAsAttribute(UnmanagedType.U4)]
        public uint MaxRange;

        /// <summary>
        /// Aiding flags start here, one 4-byte BOOL each from 56 through 84.
        /// </summary>
        [FieldOffset(56), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool LBLAiding;

        [FieldOffset(60), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool DVLAiding;

        [FieldOffset(64), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool USBLAiding;

        [FieldOffset(68), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool DepthAiding;

        [FieldOffset(72), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool GPSAiding;

        [FieldOffset(76), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ZUPTAiding;

        [FieldOffset(80), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ZMDAiding;

        [FieldOffset(84), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ExtPosAiding;

        [FieldOffset(88), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Engineering;

        [FieldOffset(92), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TELDETRA;

        [FieldOffset(96), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool DVL;

        [FieldOffset(100), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconsTable;

        [FieldOffset(104), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool LocationsTable;

        [FieldOffset(108), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool SysTimeSync;

        /// <summary>
        /// Feature and variant flags continue at 4-byte steps up to SDM at 148.
        /// </summary>
        [FieldOffset(112), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool AcousticDiagView;
        /// <summary>
        /// Legacy sits at 116 with no gap after AcousticDiagView at 112.
        /// </summary>
        [FieldOffset(116), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Legacy;

        [FieldOffset(120), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BaselineCalibration;

        [FieldOffset(124), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool SLAMCalibration;

        [FieldOffset(128), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TELDETRAUsblPack;

        [FieldOffset(132), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TELDETRALblPack;

        [FieldOffset(136), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool LBLPack;

        [FieldOffset(140), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool OfficeVariant;

        [FieldOffset(144), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool EnableAllVariant;

        /// <summary>
        /// Last used slot: bytes 148 to 151, so Proteus uses 152 of its 512 bytes.
        /// </summary>
        [FieldOffset(148), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool SDM;
    };

    /// <summary>
    /// Its layout from 0 to 27 matches SimulatorApps: eType, selector, key type, count-down, then
    /// ExpiryType at 16 before ExpiryInfo at 20, then Status.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct SMARTApps
    {
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        //Custom Fields

        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.I4)]
        public eSMARTAppProductType SMARTAppType;

        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.I4)]
        public eKeyType SMARTAppKeyType;

        //Generic Fields

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.U4)]
        public uint ExpiryCountDown;

        /// <summary>
        /// ExpiryType at 16 is where SurveyTool and TimedSimple keep ExpiryInfo, so the two groups
        /// cannot read each other's expiry fields interchangeably.
        /// </summary>
        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.I4)]
        public int ExpiryInfo;

        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.I4)]
        public int Status;

        /// <summary>
        /// Engineering at 28 follows the generic block here, whereas Proteus places it among its
        /// feature flags at 88.
        /// </summary>
        [FieldOffset(28), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Engineering;
    };

    /// <summary>
    /// Shares offsets 0 to 27 with SMARTApps, then holds frame, transceiver, beacon, telegram and
    /// tool flags from 28 to 135.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct SimulatorApps
    {
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        //Custom Fields

        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.I4)]
        public eSimProductType SIMAppType;

        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.I4)]
        public eKeyType SIMAppKeyType;

        //Generic Fields

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.U4)]
        public uint ExpiryCountDown;

        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.I4)]
        public int ExpiryInfo;

        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.I4)]
        public int Status;

        /// <summary>
        /// Flags run without gaps in 4-byte steps from here; adding one means taking offset 136 or
        /// later and staying below 512.
        /// </summary>
        [FieldOffset(28), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ArrayFrame;

        [FieldOffset(32), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool MobileFrame;

        [FieldOffset(36), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool VesselFrame;

        [FieldOffset(40), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TcvrHPT;

        [FieldOffset(44), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TcvrHPTModem;

        [FieldOffset(48), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TcvrAvTrak6;

        [FieldOffset(52), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TcvrDunker6;

        [FieldOffset(56), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TcvrDunker6Modem;

        [FieldOffset(60), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TcvrRovNav6;

        [FieldOffset(64), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconC6;

        [FieldOffset(68), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconAMT;

        [FieldOffset(72), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconDPT;

        [FieldOffset(76), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconGC6;

        [FieldOffset(80), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconWMT;

        [FieldOffset(84), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconWSM6Plus;

        [FieldOffset(88), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconAODC;

        [FieldOffset(92), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconHPR300;

        [FieldOffset(96), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconHPR400;

        [FieldOffset(100), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconSST;

        [FieldOffset(104), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool BeaconWSM6;

        [FieldOffset(108), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TelegramAttitude;

        [FieldOffset(112), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TelegramGNSS;

        [FieldOffset(116), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool TelegramHeading;

        [FieldOffset(120), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Noise;

        [FieldOffset(124), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Environment;

        [FieldOffset(128), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ToolsManualCmd;

        /// <summary>
        /// Last used slot: bytes 132 to 135.
        /// </summary>
        [FieldOffset(132), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Engineering;
    };

    /// <summary>
    /// This record orders its generic fields differently from the others and places Status after
    /// the flags rather than right after the expiry data.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct MetrologyApp
    {
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.I4)]
        public eMetrologyProductType MetrologyAppType;

        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.I4)]
        public eKeyType MetrologyAppKeyType;

        //Generic Fields

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        /// <summary>
        /// ExpiryCountDown moves to 16 because ExpiryType took offset 12.
        /// </summary>
        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.U4)]
        public uint ExpiryCountDown;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.I4)]
        public int ExpiryInfo;

        /// <summary>
        /// Feature flags occupy 24 to 47, the same bytes that hold Status and the first flags in
        /// other records.
        /// </summary>
        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Planning;

        [FieldOffset(28), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool DataCollection;

        [FieldOffset(32), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool ViewData;

        [FieldOffset(36), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Calculation;

        [FieldOffset(40), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Reporting;

        [FieldOffset(44), MarshalAsAttribute(UnmanagedType.Bool)]
        public bool Engineering;

        /// <summary>
        /// Status at 48, after the flags; in the Simple view these bytes are SE46WhiteListing.
        /// </summary>
        [FieldOffset(48), MarshalAsAttribute(UnmanagedType.I4)]
        public int Status;
    };

    /// <summary>
    /// Byte layout matches SurveyTool for offsets 0 to 27, differing only in the enum type of the
    /// selector at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct TimedSimple
    {
        [FieldOffset(0), MarshalAsAttribute(UnmanagedType.I4)]
        public eProductMapType eType;

        //Custom Fields

        [FieldOffset(4), MarshalAsAttribute(UnmanagedType.I4)]
        public eTimedSimpleProductType eTimedSimpleProduct;

        /// <summary>
        /// Key type at 8, as in SurveyTool, SMARTApps, SimulatorApps and MetrologyApp.
        /// </summary>
        [FieldOffset(8), MarshalAsAttribute(UnmanagedType.I4)]
        public eKeyType TimedSimpleKeyType;

        //Generic Fields

        [FieldOffset(12), MarshalAsAttribute(UnmanagedType.U4)]
        public uint ExpiryCountDown;

        /// <summary>
        /// ExpiryInfo at 16 precedes ExpiryType at 20, the SurveyTool order.
        /// </summary>
        [FieldOffset(16), MarshalAsAttribute(UnmanagedType.I4)]
        public int ExpiryInfo;

        [FieldOffset(20), MarshalAsAttribute(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        /// <summary>
        /// Status at 24 ends the used area at byte 28, and padding fills the rest of the 512 bytes.
        /// </summary>
        [FieldOffset(24), MarshalAsAttribute(UnmanagedType.I4)]
        public int Status;
    };
}
