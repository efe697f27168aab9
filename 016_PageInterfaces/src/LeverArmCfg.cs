/*
 * Keeps a static list of lever-arm entries, each holding an id and a name, three offsets, three
 * mounting angles and remote-heave settings. LoadConfig rebuilds the list from XML, LoadDefaults
 * fills it with sixteen entries, and SetConfigList writes it back. Parsed command parameters
 * update an entry through SetParams, and isSet and isNotEqual compare its values with the defaults
 * or with form input. Lookups go by display string or by id, and the id lookup can add
 * placeholders. Listeners subscribe to a static change event that only FireListChanged raises.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Ixmebex.HubHelper;
using PageInterfaces;

namespace PageInterfaces
{
    public class LeverArmCfg : XmlHelper
    {
        public static List<LeverArmCfg> s_LeverArmList = new List<LeverArmCfg>();
        public string m_sName = "";
        public byte m_nId;
        /// <summary>
        /// Index 0, 1 and 2 take parameters X, Y and Z. The angles below take A, B and C in the
        /// same way.
        /// </summary>
        public double[] m_LeverArm = new double[3];
        public double[] m_MountingAngle = new double[3];
        public string m_RemoteHeaveType = "FULL";
        public bool m_RemoteHeaveFilter = true;

        public static string[] GetPublicRemotePoints()
        {
            List<string> ls = new List<string>();
            
            // The first eight entries, or all of them when there are fewer, however long the list
            // is.
            for (int i = 0; i < s_LeverArmList.Count && i < 8; i++)
            {
                ls.Add(s_LeverArmList[i].ToString());
            }
            return ls.ToArray();
        }

        /// <summary>
        /// The two heave types offered. SetParams stores whatever text it receives, upper-cased.
        /// </summary>
        public static string[] GetPublicRemoteHeaveTypes()
        {
            List<string> ls = new List<string>() { "FULL", "ROT" };

            return ls.ToArray();
        }
        
        public static string s_ConfigListId = "LeverArmMap";
        public static string s_ConfigId = "LeverArm";

        /// <summary>
        /// Appends one LeverArmMap element under xEl, with a LeverArm child for each entry in list
        /// order. Only name and id are written, not offsets, angles or heave settings.
        /// </summary>
        public static void SetConfigList(XmlDocument xDoc, XmlElement xEl)
        {
            XmlElement xList = xDoc.CreateElement(s_ConfigListId);

            xEl.AppendChild(xList);

            if (s_LeverArmList != null)
            {
                foreach (LeverArmCfg l in s_LeverArmList)
                {
                    l.SetConfig(xDoc, xList);
                }
            }
        }
        
        /// <summary>
        /// Clears and reuses the same list object, so references to earlier entries drop out of it.
        /// Every child element of xEl becomes an entry, whatever its tag. No change event is raised
        /// here.
        /// </summary>
        public static void LoadConfig(XmlElement xEl)
        {
            if (s_LeverArmList != null)
            {
                s_LeverArmList.Clear();
            }
            else
            {
                s_LeverArmList = new List<LeverArmCfg>();
            }
            LeverArmCfg arm = null;
            foreach (object o in xEl.SelectNodes("*"))
            {
                arm = new LeverArmCfg(o as XmlElement);
                s_LeverArmList.Add(arm);
            }
        }

        public static void LoadDefaults()
        {
            if (s_LeverArmList != null)
            {
                s_LeverArmList.Clear();
            }
            else
            {
                s_LeverArmList = new List<LeverArmCfg>();
            }
            LeverArmCfg arm = null;

            // Ids 0 to 15 are named Sid00 to Sid15. D2 pads to two digits, so k = 7 gives Sid07.
            for (int k = 0; k < 16; ++k)
            {
                arm = new LeverArmCfg((byte)k, string.Format("Sid{0:D2}", k));
                s_LeverArmList.Add(arm);
            }
        }

        /// <summary>
        /// Matches on ToString rather than the name, so ids 0 and 1 are found by 0-CRP and 1-IMU
        /// and other ids by their decimal text. Returns null on a miss.
        /// </summary>
        public static LeverArmCfg FindLeverArmFromString(string sId)
        {
            LeverArmCfg arm = null;

            foreach (LeverArmCfg chl in s_LeverArmList)
            {
                if (chl.ToString() == sId)
                {
                    arm = chl;
                    break;
                }
            }

            return arm;
        }

        /// <summary>
        /// Returns the first entry with that id. On a miss, an id below 64 gets a new entry named
        /// Lever_ plus the id (for example, Lever_12), appended without raising the change event;
        /// an id of 64 or more returns null.
        /// </summary>
        public static LeverArmCfg FindLeverArmFromId(byte nId)
        {
            LeverArmCfg arm = null;

            foreach (LeverArmCfg chl in s_LeverArmList)
            {
                if (chl.m_nId == nId)
                {
                    arm = chl;
                    break;
                }
            }
            // create a dummy if we can
            if (arm == null && nId < 64)
            {
                arm = new LeverArmCfg(nId, string.Format("Lever_{0}", nId));
                s_LeverArmList.Add(arm);
            }

            return arm;
        }

        /// <summary>
        /// Id goes through Convert.ToByte, so its text must be a whole number from 0 to 255 or the
        /// constructor throws. Offsets and angles start at zero.
        /// </summary>
        protected LeverArmCfg(XmlElement xEl)
        {
            m_sName = GetXmlString(xEl, "Name", "Unused");
            m_nId = Convert.ToByte(GetXmlString(xEl, "Id", "255"));
        }

        protected LeverArmCfg(byte nId, string sName)
        {
            m_nId = nId;
            m_sName = sName;
        }

        /// <summary>
        /// Appends without checking for a duplicate id and without raising the list-changed event.
        /// </summary>
        public static LeverArmCfg Add(byte nId)
        {
            LeverArmCfg l = new LeverArmCfg(nId, string.Format("Lever_{0}", nId));

            s_LeverArmList.Add(l);

            return l;
        }

        private static event GenericPage.PropertyChangedHandler s_ListChangedEvent = null;

        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent += ev;
        }

        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent -= ev;
        }

        /// <summary>
        /// None of the list-changing methods here raise the event, so callers that change the list
        /// must call this. Handlers run on the caller's thread.
        /// </summary>
        public static void FireListChanged()
        {
            if (s_ListChangedEvent != null)
            {
                s_ListChangedEvent();
            }
        }

        public override void SetConfig(XmlDocument xDoc, XmlElement xEl)
        {
            XmlElement xL = xDoc.CreateElement(s_ConfigId);

            xEl.AppendChild(xL);

            SetXmlString(xDoc, xL, "Name", m_sName);
            SetXmlString(xDoc, xL, "Id", m_nId.ToString());
        }

        /// <summary>
        /// This text is what a combo box shows and is the key for FindLeverArmFromString.
        /// </summary>
        public override string ToString()
        {
            switch (m_nId)
            {
                case 0:
                    return "0-CRP";
                case 1:
                    return "1-IMU";
                default:
                    return m_nId.ToString();
            }
        }

        public void SetParams(CommandSet cs)
        {
            foreach (ParseCfgParam pcp in cs.m_lsParams)
            {
                switch (pcp.m_sName)
                {
                    case "X":
                        m_LeverArm[0] = Convert.ToDouble(pcp.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "Y":
                        m_LeverArm[1] = Convert.ToDouble(pcp.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "Z":
                        m_LeverArm[2] = Convert.ToDouble(pcp.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "A":
                        m_MountingAngle[0] = Convert.ToDouble(pcp.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "B":
                        m_MountingAngle[1] = Convert.ToDouble(pcp.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "C":
                        m_MountingAngle[2] = Convert.ToDouble(pcp.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "RHType":
                        m_RemoteHeaveType = pcp.sValue.ToUpper();
                        break;
                    case "RHFilter":
                        // Any text other than FILTER, in any letter case, turns the filter off.
                        m_RemoteHeaveFilter = (pcp.sValue.ToUpper() == "FILTER") ? true : false;
                        break;
                }
            }
        }

        /// <summary>
        /// True when any value differs from the defaults: zero offsets and angles, type FULL,
        /// filter on.
        /// </summary>
        public bool isSet()
        {
            return m_LeverArm[0] != 0.0 ||
            m_LeverArm[1] != 0.0 ||
            m_LeverArm[2] != 0.0 ||
            m_MountingAngle[0] != 0.0 ||
            m_MountingAngle[1] != 0.0 ||
            m_MountingAngle[2] != 0.0 ||
            this.m_RemoteHeaveType != "FULL" ||
            m_RemoteHeaveFilter != true;
        }

        /// <summary>
        /// The arguments come A, B, C before X, Y, Z. The heave settings are not compared in this
        /// overload.
        /// </summary>
        public bool isNotEqual(decimal A, decimal B, decimal C, decimal X, decimal Y, decimal Z)
        {
            return isDifferent(m_LeverArm[0], X) ||
                   isDifferent(m_LeverArm[1], Y) ||
                   isDifferent(m_LeverArm[2], Z) ||
                   isDifferent(m_MountingAngle[0], A) ||
                   isDifferent(m_MountingAngle[1], B) ||
                   isDifferent(m_MountingAngle[2], C);
        }

        /// <summary>
        /// The heave type is compared exactly and case-sensitively.
        /// </summary>
        public bool isNotEqual(decimal A, decimal B, decimal C, decimal X, decimal Y, decimal Z, string RHType, bool RHFilter)
        {
            return isDifferent(m_LeverArm[0], X) ||
                   isDifferent(m_LeverArm[1], Y) ||
                   isDifferent(m_LeverArm[2], Z) ||
                   isDifferent(m_MountingAngle[0], A) ||
                   isDifferent(m_MountingAngle[1], B) ||
                   isDifferent(m_MountingAngle[2], C) ||
                   m_RemoteHeaveType != RHType ||
                   m_RemoteHeaveFilter != RHFilter;
        }

        /// <summary>
        /// Absolute difference against a 0.0001 tolerance. For example, 0.5 against 0.50009 differs
        /// by 0.00009 and counts as equal.
        /// </summary>
        private bool isDifferent(double x1, decimal d1)
        {
            double dRet = x1 - Convert.ToDouble(d1);
            dRet = dRet < 0 ? -dRet : dRet;

            return dRet > 0.0001;
        }
    }
}
