/*
 * Abstract base for port configurations. It holds the common settings: a unique ID, a name, the
 * stream format, the logging settings, an enabled flag and alarm trigger counts. The default
 * constructor takes the next ID from a static counter. The XML constructor reads each field with a
 * fallback and moves the counter past the ID it read. SetConfig writes the common fields into an
 * element that a subclass has already created. UpdateDetails copies the name and logging settings
 * from another IPortConfig and returns whether any of them differed; subclasses store that result
 * in m_bChanged. The accessor pairs expose the fields through IPortConfig.
 */
using System.Xml;
using HubComms;
using System;

namespace HubConfig
{
    /// <summary>
    /// Abstract class containing common port configration options
    /// </summary>
    public abstract class PortConfig : Ixmebex.HubHelper.XmlHelper, HubComms.IPortConfig
    {
        /// <summary>
        /// Constructor - sets defaults for general configuration
        /// </summary>
        public PortConfig()
        {
            // Post-increment gives IDs 1, 2, 3… in creation order. The default name follows, for
            // example "Port 1". m_bEnabled is not set here, so it stays false, whereas the XML
            // path defaults it to true.
            m_Uid = s_Uid++;
            Name = String.Format("Port {0}", m_Uid);
            Format = HubComms.StreamFormat.ASCII;
            Logging = false;
            LogSuffix = "";
            m_nLogPeriod = 5; // seconds
        }

        /// <summary>
        /// Constructor using XML element sub-tree
        /// </summary>
        /// <param name="el"></param>
        public PortConfig(XmlElement el)
        {
            // When the UID element is absent, the fallback is the next counter value, and the
            // check below then moves the counter past it, exactly as if the ID had been handed
            // out.
            m_Uid = System.Convert.ToUInt16(GetXmlString(el, "UID", s_Uid.ToString()));
            if (m_Uid >= s_Uid)
                s_Uid = (System.UInt16)(m_Uid + 1);
            Name = GetXmlString(el, "Name", String.Format("Port {0}", m_Uid));
            // Names that ConvertStreamFormat does not recognise silently become ASCII.
            Format = ConvertStreamFormat(GetXmlString(el, "Format", "ASCII"));
            LogSuffix = GetXmlString(el, "LogSuffix", "");
            m_nLogPeriod = System.Convert.ToUInt16(GetXmlString(el, "LogPeriod", "5"));
			m_nLogFlags = System.Convert.ToInt32(GetXmlString(el, "LogFlags", "0"));
			// Logging is not stored as its own element. It is true only when LogFlags is greater
			// than 0, so "LogFlags" of 0 or a negative value turns logging off on load.
			Logging = m_nLogFlags > 0;
            // Convert.ToBoolean accepts "true"/"True"/"false" in any letter case but throws on
            // text such as "1" or "yes".
            m_bEnabled = System.Convert.ToBoolean(GetXmlString(el, "Enabled", "true"));
            m_nAlarmTriggerTx = System.Convert.ToInt32(GetXmlString(el, "AlarmTriggerTx", "0"));
            m_nAlarmTriggerRx = System.Convert.ToInt32(GetXmlString(el, "AlarmTriggerRx", "0"));
        }

        /// <summary>
        /// Sets the stream format from its name
        /// </summary>
        /// <param name="sFormat"></param>
        public void Init(string sFormat)
        {
            Format = ConvertStreamFormat(sFormat);
        }

        /// <summary>
        /// Enumerates XML to be subklassed to append further configuration options
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="el"></param>
        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            // Writes only the common fields into el and creates no wrapper element, so a subclass
            // must create and append its own element first. Logging is not written; it is restored
            // from LogFlags on load.
            SetXmlString(doc, el, "UID", m_Uid.ToString());
            SetXmlString(doc, el, "Name", Name);
            // Writes the enum name, for example "sfBinary". ConvertStreamFormat lowercases it to
            // "sfbinary" on reload and maps it back.
            SetXmlString(doc, el, "Format", Format.ToString());
            SetXmlString(doc, el, "LogSuffix", LogSuffix);
            SetXmlString(doc, el, "LogPeriod", m_nLogPeriod.ToString());
            SetXmlString(doc, el, "LogFlags", m_nLogFlags.ToString());
            SetXmlString(doc, el, "Enabled", m_bEnabled.ToString());
            SetXmlString(doc, el, "AlarmTriggerTx", m_nAlarmTriggerTx.ToString());
            SetXmlString(doc, el, "AlarmTriggerRx", m_nAlarmTriggerRx.ToString());
        }

        private static System.UInt16 s_Uid = 1;
        protected System.UInt16 m_Uid;
        public System.UInt16 Uid { get { return m_Uid; } }
        /// <summary>
        /// A name beginning with an underscore, such as "_Debug", counts as hidden. A null or empty
        /// name does not.
        /// </summary>
        public bool IsHidden() { return (!String.IsNullOrEmpty(this.Name) && this.Name[0] == '_'); }
        public string Name;

        static protected HubComms.StreamFormat ConvertStreamFormat(string s)
        {
            HubComms.StreamFormat sf = HubComms.StreamFormat.ASCII;
            // Matching ignores case because of ToLower. A null argument throws here.
            switch (s.ToLower())
            {
                case "a5": sf = HubComms.StreamFormat.A5; break;
                case "ascii": sf = HubComms.StreamFormat.ASCII; break;
                case "bytestuffed": sf = HubComms.StreamFormat.ByteStuffed; break;
                case "lsstuff": sf = HubComms.StreamFormat.LsStuff; break;
                case "nshbinary": sf = HubComms.StreamFormat.NshBinary; break;
                case "sfbinary": sf = HubComms.StreamFormat.sfBinary; break;
                case "nsh": sf = HubComms.StreamFormat.Nsh; break;
                case "nshascii": sf = HubComms.StreamFormat.NshASCII; break;
                case "nshlsstuffed": sf = HubComms.StreamFormat.NshLsStuffed; break;

                // short forms
                case "a": sf = HubComms.StreamFormat.ASCII; break;
                case "b": sf = HubComms.StreamFormat.ByteStuffed; break;
                case "l": sf = HubComms.StreamFormat.LsStuff; break;
            }
            return sf;
        }

        public string GetName() { return this.Name; }
        public void SetName(string s) { this.Name = s; }
        /// <summary>
        /// Treats StreamFormat as bit flags: returns true only when every bit of sf is also set in
        /// Format.
        /// </summary>
        public bool IsType(HubComms.StreamFormat sf) { return ((Format & sf) == sf); }
        public HubComms.StreamFormat GetFormat() { return Format; }
        public void SetFormat(HubComms.StreamFormat sf) { Format = sf; }
        public bool GetLogging() { return Logging; }
        public void SetLogging(bool b) { Logging = b; }
        public string GetLogSuffix() { return LogSuffix; }
        public void SetLogSuffix(string s) { LogSuffix = s;  }
        public int GetLogFlags() { return m_nLogFlags; }
        public void SetLogFlags(int f) { m_nLogFlags = f; }
        public System.UInt16 GetLogPeriod() { return m_nLogPeriod; }
        public void SetLogPeriod(System.UInt16 f) { m_nLogPeriod = f; }

        // Identifiers and accessors are named this way to identify ownership and as
        // differential protection of the SonarConfig manager which loads and saves these
        // attributes we must ensure its used directly, some dynamic code may find
        // a generic property and use that
        private HubComms.StreamFormat Format;
        public bool Logging;
        public string LogSuffix;	// Critical
        public System.UInt16 m_nLogPeriod = 5; // Critical Period in seconds
        public int m_nLogFlags;
        public bool m_bEnabled;
        /// <summary>
        /// Dirty flag that subclass setters and UpdateDetails overrides set. The base class itself
        /// never sets it.
        /// </summary>
        protected bool m_bChanged = false;
        public int m_nAlarmTriggerTx = 0;
        public int m_nAlarmTriggerRx = 0;

        // Overriden by subclass types to obtain "from GUI" values
        public virtual bool UpdateDetails(HubComms.IPortConfig pc)
        {
            // Compares only Name, Logging, LogSuffix, LogPeriod and LogFlags. Format, Enabled and
            // the alarm triggers are neither copied nor compared.
            bool bResult = false;
            // String comparison with != compares contents, so an equal name read back from a GUI
            // does not count as a change.
            if (this.Name != pc.GetName())
            {
                this.Name = pc.GetName();
                bResult = true;
            }
            if (this.Logging != pc.GetLogging())
            {
                this.Logging = pc.GetLogging();
                bResult=true;
            }
            if (this.LogSuffix != pc.GetLogSuffix())
            {
                this.LogSuffix = pc.GetLogSuffix();
                bResult=true;
            }
            if (this.m_nLogPeriod != pc.GetLogPeriod())
            {
                this.m_nLogPeriod = pc.GetLogPeriod();
                bResult=true;
            }
            if (this.m_nLogFlags != pc.GetLogFlags())
            {
                this.m_nLogFlags = pc.GetLogFlags();
                bResult=true;
            }
            return bResult;
        }
    }
}
