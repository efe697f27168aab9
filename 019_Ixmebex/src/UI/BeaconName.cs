/*
 * Defines fixed display strings for beacon types as constants on one class. The class holds no
 * state or logic, so each value is used by referring to its constant.
 */
namespace Ixmebex.UI
{
    public class BeaconName
    {
        /// <summary>
        /// These are const, so each value is copied into calling assemblies at build time; changing
        /// a string here needs those callers rebuilt to pick it up.
        /// </summary>
        public const string Compatt6 = "Compatt 6";
        public const string Compatt5 = "Compatt 5";
        public const string DPT6G = "DPT 6G";
        public const string DPTi6G = "DPTi 6G";
        /// <summary>
        /// Several values are prefixes of others, such as "DPT" of "DPT 6G" and "WSM" of "WSM 6+",
        /// so matching by prefix or substring instead of equality would mix them up.
        /// </summary>
        public const string DPT = "DPT";
        public const string DPTi = "DPTi";
        public const string WMT = "WMT";
        public const string WSM6 = "WSM 6";
        public const string WSM6Plus = "WSM 6+";
        public const string WSM = "WSM";
        public const string GyroCompatt6 = "GyroCompatt 6";
        public const string GyroCompatt5 = "GyroCompatt 5";
        public const string RovNav6 = "RovNav 6";
        public const string NanoResponder = "NanoResponder";
        public const string AvTrak6 = "AvTrak 6";
        public const string AvTrak2 = "AvTrak 2";
        public const string HPR = "HPR";
        public const string PGT = "PGT";
        public const string AODC = "AODC";
        public const string PVT = "PVT";
        public const string SST = "SST";
        public const string Marker6 = "Marker 6";
        public const string OBC = "OBC";
        public const string WRT = "WRT";
        public const string PGT6 = "PGT6";
        public const string Compatt6Mega = "Compatt6 Mega";
        public const string Nano6 = "Nano 6";
        public const string AvTrak6Nano = "AvTrak 6 Nano";
        public const string LRT = "LRT";
        public const string SST6 = "SST 6";
        public const string RT6 = "RT 6";
        public const string RT6_6000 = "RT 6-6000 (LMF)";
        public const string SixGOemModem = "6G OEM Modem";
    }
}
