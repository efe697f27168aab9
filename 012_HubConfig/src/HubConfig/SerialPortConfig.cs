/*
 * Serial port settings are kept as strings: port id, baud rate, data bits, stop bits, parity and
 * break duration. They default to COM1, 9600, 8, 1, None and 80 and are read from and written to a
 * "Serial" element that also holds the base port fields. Every property setter raises m_bChanged
 * only when the stored value actually changes. IsChanged and ResetChanged let a caller poll and
 * clear that flag. UpdateDetails first copies the base fields from another config and then, when
 * that config is a SerialPortConfig, copies the serial fields too.
 */
using System.Xml;
using HubComms;

namespace HubConfig
{
    // Serial egc_Port_NT4 Configuration
    public class SerialPortConfig : PortConfig, HubComms.ISerialConfig, HubComms.IPortConfig
	{
		/// <summary>
		/// The properties start with null backing fields, so each assignment here counts as a
		/// change, and a new config reports IsChanged() as true until ResetChanged is called. The
		/// XML constructor behaves the same way.
		/// </summary>
		public SerialPortConfig() : base()
        {
            PortId = "COM1";
            BaudRate = "9600";
            DataBits = "8";
            StopBits = "1";
            Parity = "None";
            BreakDuration = "80";
        }

        public SerialPortConfig(XmlElement el) : base(el)
        {
            // Values are taken as text without checking. Only Parity is normalised, by its setter.
            PortId = GetXmlString(el, "PortId", "COM1");
            BaudRate = GetXmlString(el, "BaudRate", "9600");
            DataBits = GetXmlString(el, "DataBits", "8");
            StopBits = GetXmlString(el, "StopBits", "1");
            Parity = GetXmlString(el, "Parity", "None");
            BreakDuration = GetXmlString(el, "BreakDuration", "80");
        }

        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            // As in the other subclasses, the element is appended first so that the base fields
            // and the serial fields share it.
            XmlElement eb = doc.CreateElement("Serial");
            el.AppendChild(eb);
            base.SetConfig(doc, eb);
            SetXmlString(doc, eb, "PortId", PortId);
            SetXmlString(doc, eb, "BaudRate", BaudRate);
            SetXmlString(doc, eb, "DataBits", DataBits);
            SetXmlString(doc, eb, "StopBits", StopBits);
            SetXmlString(doc, eb, "Parity", Parity);
            SetXmlString(doc, eb, "BreakDuration", BreakDuration);
        }

        public override bool UpdateDetails(HubComms.IPortConfig pc)
        {
            // Replaces the flag with the base comparison result. This clears the true flag left by
            // construction, and the property copies below set it again only for values that really
            // differ.
            m_bChanged = base.UpdateDetails(pc);
            try
            {
                // Casts to the concrete class rather than to ISerialConfig, so any other
                // ISerialConfig implementation gets only its base fields copied.
                SerialPortConfig scfg = pc as SerialPortConfig;
                if (scfg != null)
                {
                    this.PortId = scfg.PortId;
                    this.BaudRate = scfg.BaudRate;
                    this.DataBits = scfg.DataBits;
                    this.StopBits = scfg.StopBits;
                    // The source Parity is already normalised, so a repeat copy of the same value
                    // does not mark a change.
                    this.Parity = scfg.Parity;
                    this.BreakDuration = scfg.BreakDuration;
                }
            }
            catch (System.Exception)
            {
            }
            return m_bChanged;
        }

        public override string ToString ()
		{
			// Returns the fixed label "Serial".
			return "Serial";
		}

        // Identifiers and accessors are named this way to identify ownership and as
        // differential protection of the SonarConfig manager which loads and saves these
        // attributes we must ensure its used directly, some dynamic code may find
        // a generic property and use that
        public bool IsChanged()
        {
            return m_bChanged;
        }
        /// <summary>
        /// Only clears the flag; the current values are kept.
        /// </summary>
        public void ResetChanged()
        {
            m_bChanged = false;
        }
        public string GetPortId()
        {
            return this.PortId;
        }
        public void SetPortId(string s)
        {
            this.PortId = s;
        }
        public string GetBaudRate()
        {
            return this.BaudRate;
        }
        public void SetBaudRate(string s)
        {
            this.BaudRate = s;
        }
        public string GetDataBits()
        {
            return this.DataBits;
        }
        public void SetDataBits(string s)
        {
            this.DataBits = s;
        }
        public string GetStopBits()
        {
            return this.StopBits;
        }
        public void SetStopBits(string s)
        {
            this.StopBits = s;
        }
        public string GetParity()
        {
            return this.Parity;
        }
        public void SetParity(string s)
        {
            this.Parity = s;
        }

        public string GetBreakDuration()
        {
            return this.BreakDuration;
        }
        public void SetBreakDuration(string s)
        {
            this.BreakDuration = s;
        }

        // Properties now used in order to call out change
        public string PortId
        {
            get
            {
                return m_PortId;
            }
            set
            {
                if (m_PortId != value)
                {
                    m_PortId = value;
                    m_bChanged = true;
                }
            }
        }
        public string BaudRate
        {
            get
            {
                return m_BaudRate;
            }
            set
            {
                if (m_BaudRate != value)
                {
                    m_BaudRate = value;
                    m_bChanged = true;
                }
            }
        }
        public string DataBits
        {
            get
            {
                return m_DataBits;
            }
            set
            {
                if (m_DataBits != value)
                {
                    m_DataBits = value;
                    m_bChanged = true;
                }
            }
        }
        public string StopBits
        {
            get
            {
                return m_StopBits;
            }
            set
            {
                if (m_StopBits != value)
                {
                    m_StopBits = value;
                    m_bChanged = true;
                }
            }
        }
        public string Parity
        {
            get
            {
                return m_Parity;
            }
            set
            {
                System.String s = "";
                // Normalises the input ignoring case: "e" or "EVEN" becomes "Even", "o" becomes
                // "Odd", and anything else, for example "Mark", becomes "None". A null value
                // throws here.
                switch (value.ToUpper())
                {
                    case "E":
                    case "EVEN": s = "Even"; break;
                    case "O":
                    case "ODD": s = "Odd"; break;
                    case "N":
                    case "NONE":
                    default: s = "None"; break;
                }
                // The comparison uses the normalised text, so setting "EVEN" when "Even" is
                // already stored is not a change.
                if (m_Parity != s)
                {
                    m_Parity = s;
                    m_bChanged = true;
                }
            }
        }
        public string BreakDuration
        {
            get
            {
                return m_BreakDuration;
            }
            set
            {
                if (m_BreakDuration != value)
                {
                    m_BreakDuration = value;
                    m_bChanged = true;
                }
            }
        }
        /// <summary>
        /// Backing fields start null. Only the property setters assign them, which is what lets
        /// every change raise m_bChanged.
        /// </summary>
        private string m_PortId;
        private string m_BaudRate;
        private string m_DataBits;
        private string m_StopBits;
        private string m_Parity;
        private string m_BreakDuration;
    }
}
