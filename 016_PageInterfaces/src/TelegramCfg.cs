/*
 * Holds the static telegram list, which is loaded from and saved to XML. Each entry has a numeric
 * id, a name, direction and hidden flags, an observation type and optional sub types. Flag, type
 * and sub-type text is turned back into enum values by searching the lookup arrays, so only values
 * listed there survive a load. Both Find methods create placeholders on a miss, but only the id
 * lookup adds its placeholder to the list. TelegramSelect uses the flag bits to decide which
 * entries it shows.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ixmebex.UID;
using Ixmebex.HubHelper;

namespace PageInterfaces
{
    public class TelegramCfg : XmlHelper
    {
        public static List<TelegramCfg> s_TelegramList = null;

        /// <summary>
        /// Bit flags. All covers the five bits up to Hidden but not Logger, so All | Logger is 63.
        /// </summary>
        [Flags]
        public enum TelegramFilters
        {
            None = 0,
            AHRSin = 1,
            AHRSout = 2,
            INSin = 4,
            INSout = 8,
            Hidden = 16,
            All = 31,
            // Telegrams the instrument can write to its log.
            Logger = 32,
            // What the instrument sends out, and what it takes in.
            AllFromHub = AHRSout | INSout,
            AllToHub = AHRSin | INSin
        }


        /// <summary>
        /// Lookup table for CvtStringToType. A type not listed here loads as Unknown.
        /// </summary>
        public static object[] s_EObservationTypes = 
		{
			EObservationType.Unknown,
            EObservationType.Depth,
		};

        /// <summary>
        /// Lookup table for CvtStringToSubType. A sub type not listed here loads as Unknown.
        /// </summary>
        public static object[] s_EObservationSubTypes = 
		{
			EObservationSubType.X,
			EObservationSubType.Y,
			EObservationSubType.Z,
			EObservationSubType.Roll,
            EObservationSubType.Pitch,
            EObservationSubType.Heading,
            EObservationSubType.Latitude,
	        EObservationSubType.Longitude,
	        EObservationSubType.Depth,
            EObservationSubType.Altitude,
            EObservationSubType.Heave,
		};

        /// <summary>
        /// CvtStringToFlags looks for each of these names among the comma-separated names of the
        /// saved text.
        /// </summary>
        public static object[] s_TelegramFilter = 
		{
			TelegramFilters.None,
			TelegramFilters.AHRSin,
			TelegramFilters.AHRSout,
			TelegramFilters.INSin,
			TelegramFilters.INSout,
			TelegramFilters.Hidden,
            TelegramFilters.All,
            TelegramFilters.Logger,
            TelegramFilters.AllFromHub,
            TelegramFilters.AllToHub
		};

        /// <summary>
        /// Ids are grouped in numbered ranges with gaps. Undefined (255) is the id IsNull tests
        /// for.
        /// </summary>
        public enum TelegramMsgs:ushort
        {
	        // Outputs Telegrams
            LsCommand = 0,
            SON1 = 1,
            HDT = 2,
            THS = 3,
            TSS1 = 4,
            TSS2 = 5,
            TSS3 = 6,
            EM1000 = 7,
            EM1000R = 8,
            EM3000 = 9,
            EM3000R = 10,
            MK39 = 11,
            Atlas = 12,
            AtlasR = 13,
            BMT1 = 14,

            // Nav Message
            PHTRO = 20,
            PHLIN = 21,
            PHSPD = 22,
            PHCMP = 23, 
            PRDID = 24,
            PSXN = 25,
            PTVF = 26,
            PTVG = 27,
            DCN = 28,
            EIVA = 29,

            // Comment and Log message
            PSONFGV = 50,
            SMS = 51,

            // Trimble output messages
            TRIMB = 60,
            ZDA = 61,
            INZDA = 62,
            Navstar = 63,
            GGA = 64,
            GLL = 65,
            VTG = 66,
            RMC = 67,
            GSA = 68,
            GSV = 69,
            ALM = 70,
            STN = 71,
            VBW = 72,
            DTM = 73,
            GNS = 74,
            GPS = 75,

            // Alert and Explain Messages
            ALR = 90,
            ACK = 91,
            TXT = 92,

            // Inbound HUB messages
            INSON1 = 100,
            INHDT = 101,
            INTSS2 = 102,
            INEM1000 = 103,
            INEM3000 = 104,
            INGGA = 105,
            INGLL = 106,
            INVTG = 107,
            INPHTRO = 108,
            INPRDID = 109,
            TRG = 110,
            PSONALL = 111,
            PSIMSSB = 112, 
            PSIMLBL = 113,
	       	HiPAP = 114,
            HPR418 = 115, 
            ATS = 116,
            Simrad90 = 117,
            INTHS = 118,
            INROT = 119,
            SON2 = 120,
            SON3 = 121,
            PSONSTS = 122,
            PSONA = 123,
            PSONB = 124,
            PSONBCN = 125,
            PSONLVR = 126,
            PSONLID = 127,
            PSONUOBS = 128,
            PSONTMS = 129,
            USBL  = 130,
            USBLo  = 131,
            RovNav  = 132,
            RovNavo  = 133,
            HPT  = 134,
            HPTo = 135,
            PD4_5 = 140,
            PD0 = 141,
            BARO = 142,
            SVS = 143,
            // Inbound Filtered messages
            PSONALLin = 150,
            PASHRin = 151,
	        PSIMSSBin = 152, 
            PSIMLBLin = 153,
            HiPAPin = 154,
            HPR418in = 155, 
            ATSin = 156,
            SimRad90in = 157,

            // Compression protocol messages
            RawISA = 200,
            ISA = 201,
            RawIMU = 202,
            IMU = 203,
            NavState = 204,
            Pdiag = 205,
            Pfull = 206,
            DxFull = 207,
            TimeSys = 208, 
            MDVL = 209,
            Undefined = 255
        }

        public ushort m_nId;
        public string m_sName = "";
        public string m_sFirmware = "";
        /// <summary>
        /// SetConfig writes no element for these five booleans, only Flags, so after a save and
        /// reload the flag bits come from the Flags text alone.
        /// </summary>
        public bool m_bAHRSin = false;
        public bool m_bAHRSout = false;
        public bool m_bINSin = false;
        public bool m_bINSout = false;
        public bool m_bHidden = false;
        /// <summary>
        /// Set from the Logger flag: the telegram may be put in a port's log list.
        /// </summary>
        public bool m_bLOGMsg = false;
        /// <summary>
        /// The value TelegramSelect.ApplyFilter tests. It is not kept in step with the booleans
        /// above.
        /// </summary>
        public TelegramFilters m_Flags;
        public EObservationType m_eoType;
        /// <summary>
        /// Stays null unless the XML has a SubTypes child; the id-based constructor leaves it null.
        /// </summary>
        public List<EObservationSubType> m_SubTypes;

        public static string s_ConfigListId = "TelegramMap";
        public static string s_ConfigId = "TelegramType";

        /// <summary>
        /// Writes one TelegramMap element with a TelegramType child for each entry, in list order.
        /// A null list still produces an empty TelegramMap.
        /// </summary>
        public static void SetConfigList(XmlDocument xDoc, XmlElement xEl)
        {
            XmlElement xList = xDoc.CreateElement(s_ConfigListId);

            xEl.AppendChild(xList);

            if (s_TelegramList != null)
            {
                foreach (TelegramCfg l in s_TelegramList)
                {
                    l.SetConfig(xDoc, xList);
                }
            }
        }

        /// <summary>
        /// Like the lever-arm list, the list object is cleared and reused, with one entry per child
        /// element of xEl.
        /// </summary>
        public static void LoadConfig(XmlElement xEl)
        {
            if (s_TelegramList != null)
            {
                s_TelegramList.Clear();
            }
            else
            {
                s_TelegramList = new List<TelegramCfg>();
            }
            TelegramCfg arm = null;

            foreach (object o in xEl.SelectNodes("*"))
            {
                arm = new TelegramCfg(o as XmlElement);
                s_TelegramList.Add(arm);
            }
        }

        /// <summary>
        /// Returns the first entry with that id. On a miss, a hidden entry named Needs a Name is
        /// appended, so the result is never null and repeated misses for one id add only one entry.
        /// s_TelegramList must already exist.
        /// </summary>
        public static TelegramCfg FindTelegramFromId(ushort nId)
        {
            TelegramCfg cfg = null;

            foreach (TelegramCfg chl in s_TelegramList)
            {
                if (chl.m_nId == nId)
                {
                    cfg = chl;
                    break;
                }
            }
            // create a dummy if we can
            if (cfg==null)
            {
                cfg = new TelegramCfg(nId, "Needs a Name", true);
                s_TelegramList.Add(cfg);
            }

            return cfg;
        }

        /// <summary>
        /// Looks a telegram up by name, ignoring case when bIgnoreCase is set. On a miss a hidden
        /// placeholder with that name and id Undefined is returned (IsNull), not added to the list,
        /// so the result is never null.
        /// </summary>
        public static TelegramCfg FindTelegramFromMsgName(string sName, bool bIgnoreCase)
        {
            // string.Compare uses the current culture, and the first match in list order wins.
            foreach (TelegramCfg chl in s_TelegramList)
            {
                if (string.Compare(chl.m_sName, sName, bIgnoreCase) == 0)
                {
                    return chl;
                }
            }
            return new TelegramCfg((ushort)TelegramMsgs.Undefined, sName, true);
        }

        /// <summary>
        /// True for FindTelegramFromMsgName's placeholder, and also for a real entry loaded with id
        /// 255.
        /// </summary>
        public bool IsNull { get { return m_nId == (ushort)TelegramMsgs.Undefined; } }

        /// <summary>
        /// Reads one TelegramType element. Each boolean text must read True or False in any letter
        /// case, or Convert.ToBoolean throws. Id must fit 0 to 65535. The default passed for Flags
        /// is the text of the flags built from the booleans, so those flags are parsed back through
        /// CvtStringToFlags.
        /// </summary>
        protected TelegramCfg(XmlElement xEl)
        {
            m_sName = GetXmlString(xEl, "Name", "Unused");
            m_nId = Convert.ToUInt16(GetXmlString(xEl, "Id", "0"));
            m_sFirmware = GetXmlString(xEl, "Firmware", "");
            m_bAHRSin = Convert.ToBoolean(GetXmlString(xEl, "AHRS_in", "False"));
            m_bAHRSout = Convert.ToBoolean(GetXmlString(xEl, "AHRS_out", "False"));
            m_bINSin = Convert.ToBoolean(GetXmlString(xEl, "TELDETRA_in", "False"));
            m_bINSout = Convert.ToBoolean(GetXmlString(xEl, "TELDETRA_out", "False"));
            m_bHidden = Convert.ToBoolean(GetXmlString(xEl, "Hidden", "False"));
            // Plain assignment here, then OR below. For example, AHRS_out and TELDETRA_in set gives 2|4
            // = 6, which prints as "AHRSout, INSin".
            if(m_bAHRSin)
                m_Flags = TelegramFilters.AHRSin;
            if(m_bAHRSout)
                m_Flags |= TelegramFilters.AHRSout;
            if(m_bINSin)
                m_Flags |= TelegramFilters.INSin;
            if(m_bINSout)
                m_Flags |= TelegramFilters.INSout;
            if (m_bHidden)
                m_Flags |= TelegramFilters.Hidden;
            m_eoType = CvtStringToType(GetXmlString(xEl, "Type", "Unknown"));
            // Flags text replaces the bits from the booleans entirely; for example, Flags of None
            // clears every bit they set.
            m_Flags =  CvtStringToFlags(GetXmlString(xEl, "Flags", m_Flags.ToString()));
            // Logger can only come from the Flags text, since no boolean sets it.
            m_bLOGMsg = (m_Flags & TelegramFilters.Logger) != 0;

            // Only a SubTypes child is used. Its element names, such as Heave, map through
            // CvtStringToSubType, and unlisted names become Unknown. With several SubTypes
            // children, the last one wins.
            if (xEl.ChildNodes.Count > 0)
            {
                foreach (XmlNode xs in xEl.ChildNodes)
                {
                    if (xs.Name == "SubTypes")
                    {
                        m_SubTypes = new List<EObservationSubType>(xs.ChildNodes.Count);
                        foreach (XmlElement xm in xs.SelectNodes("*"))
                        {
                            m_SubTypes.Add(CvtStringToSubType(xm.Name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used for placeholders: flags None, type Unknown, null sub types. bHidden sets only
        /// m_bHidden, not the Hidden bit, so no filter in ApplyFilter matches such an entry.
        /// </summary>
        protected TelegramCfg(ushort nId, string sName, bool bHidden)
        {
            m_nId = nId;
            m_sName = sName;
            m_sFirmware = ""; 
            m_bAHRSin = false;  
            m_bAHRSout = false; 
            m_bINSin = false;   
            m_bINSout = false;   
            m_bHidden = bHidden;
            m_eoType = EObservationType.Unknown;
        }

        /// <summary>
        /// Child order is Name, Id, Firmware, Flags and Type. Then, only when there is at least one
        /// sub type, comes a SubTypes element holding one empty element named after each sub type.
        /// </summary>
        public override void SetConfig(XmlDocument xDoc, XmlElement xEl)
        {
            XmlElement xL = xDoc.CreateElement(s_ConfigId);

            xEl.AppendChild(xL);

            SetXmlString(xDoc, xL, "Name", m_sName);
            SetXmlString(xDoc, xL, "Id", m_nId.ToString());
            SetXmlString(xDoc, xL, "Firmware", m_sFirmware);
            SetXmlString(xDoc, xL, "Flags", m_Flags.ToString());
            SetXmlString(xDoc, xL, "Type", m_eoType.ToString());

            if ((m_SubTypes != null) && (m_SubTypes.Count > 0))
            {
                XmlElement xSts = xDoc.CreateElement("SubTypes");
                xL.AppendChild(xSts);

                XmlElement xst = null;
                foreach (EObservationSubType eo in m_SubTypes)
                {
                    xst = xDoc.CreateElement(eo.ToString());
                    xSts.AppendChild(xst);
                }
            }

        }

		/// <summary>
		/// The text shown in the message combo. For example, id 64 named GGA gives (64) GGA.
		/// </summary>
		public override string ToString()
		{
			return string.Format("({0}) {1}", m_nId, m_sName);
		}

        /// <summary>
        /// Exact, case-sensitive match on the enum names. Any other text yields Unknown.
        /// </summary>
        private EObservationType CvtStringToType(string s)
        {
            EObservationType eo = EObservationType.Unknown;

            foreach (EObservationType e in s_EObservationTypes)
            {
                if (s == e.ToString())
                {
                    eo = e;
                    break;
                }
            }
            return eo;
        }

        /// <summary>
        /// Case-sensitive, like CvtStringToType. Unknown is not in the table but is the result for
        /// any unmatched name.
        /// </summary>
        private EObservationSubType CvtStringToSubType(string s)
        {
            EObservationSubType eo = EObservationSubType.Unknown;

            foreach (EObservationSubType e in s_EObservationSubTypes)
            {
                if (s == e.ToString())
                {
                    eo = e;
                    break;
                }
            }
            return eo;
        }

        /// <summary>
        /// Order does not matter. "AHRSout, INSin" yields 6, "All" yields 31, "AllFromHub" (as
        /// m_Flags.ToString() writes AHRSout | INSout) yields 10, and text naming none of them yields
        /// None.
        /// </summary>
        private TelegramFilters CvtStringToFlags(string fg)
        {
            TelegramFilters tf = TelegramFilters.None;
            // Spaces are removed before splitting, so "AHRSout, INSin" and "AHRSout,INSin" give
            // the same names. Each name must match exactly, including case.
            string[] names = fg.Replace(" ", "").Split(',');

            // A composite name such as AllToHub adds all its bits, and None adds nothing even when
            // it is matched.
            foreach (TelegramFilters t in s_TelegramFilter)
            {
                if (Array.IndexOf(names, t.ToString()) >= 0)
                {
                    tf |= t;
                }

            }
            return tf;
        }
    }

}
