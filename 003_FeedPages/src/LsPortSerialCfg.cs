using System;
using Ixmebex.HubHelper;
using HubComms;

namespace FeedPages
{
    /// <summary>
    /// All serial settings are kept as strings and are never checked, so a bad baud or parity value
    /// only shows up where the port is opened.
    /// </summary>
    public class LsPortSerialCfg : XmlHelper, ISerialConfig, IPortConfig
    {
        /// <summary>
        /// All other settings keep their field defaults: 9600 baud, 8 data bits, 1 stop bit, no
        /// parity, AsciiNum.
        /// </summary>
        public LsPortSerialCfg(string sPort)
        {
            m_sComPort = sPort;
        }

        public LsPortSerialCfg(string sPort, string sBaudRate)
        {
            m_sComPort = sPort;
            m_sBaud = sBaudRate;
        }

        /// <summary>
        /// The break duration is not read from XML, so it always starts at "80" after loading.
        /// Missing elements take the defaults passed here, which match the field initialisers.
        /// </summary>
        public LsPortSerialCfg(System.Xml.XmlElement el)
        {
            m_sComPort = GetXmlString(el, "Port", "COM1");
            m_Format = ConvertStreamFormat(GetXmlString(el, "Format", "ASCII"));
            m_sBaud = GetXmlString(el, "Baud", "9600");
            m_sParity = GetXmlString(el, "Parity", "None");
            m_sStopBits = GetXmlString(el, "StopBits", "1");
            m_sDataBits = GetXmlString(el, "DataBits", "8");
        }

        /// <summary>
        /// Defines an Xml id for generation of config xml
        /// </summary>
        public static string s_ConfigId = "SerialLodestarPort";

        // The config file writer method
        public override void SetConfig(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
        {
            // Each call appends a new child element under el, so calling it twice on the same
            // parent writes two port entries.
            System.Xml.XmlElement sc = doc.CreateElement(s_ConfigId);
            el.AppendChild(sc);
            SetXmlString(doc, sc, "Port", m_sComPort);
            // Written as the enum name, which ConvertStreamFormat reads back only where that name
            // matches one of its cases once lower-cased. Any other format reloads as AsciiNum.
            SetXmlString(doc, sc, "Format", GetFormat().ToString());
            SetXmlString(doc, sc, "Baud", GetBaudRate());
            SetXmlString(doc, sc, "Parity", GetParity());
            SetXmlString(doc, sc, "StopBits", GetStopBits());
            SetXmlString(doc, sc, "DataBits", GetDataBits());
        }

        /// <summary>
        /// tostring returns the port
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return m_sComPort;
        }

        /// <summary>
        /// The com port
        /// </summary>
        private string m_sComPort = "COM1";

        /// <summary>
        /// The Baud Rate
        /// </summary>
        private string m_sBaud = "9600";

        /// <summary>
        /// the data bits
        /// </summary>
        private string m_sDataBits = "8";

        /// <summary>
        /// the stop bits
        /// </summary>
        private string m_sStopBits = "1";

        /// <summary>
        /// the parity
        /// </summary>
        private string m_sParity = "None";

        /// <summary>
        /// break duration in ms
        /// </summary>
        private string m_sBreakDuration = "80";

        /// <summary>
        /// the stream format specifier
        /// </summary>
        private StreamFormat m_Format = StreamFormat.ASCII;

#region PortConfig
        /// <summary>
        /// get the port
        /// </summary>
        /// <returns></returns>
        public string GetPortId()
        {
            return m_sComPort;
        }

        /// <summary>
        /// Set the port
        /// </summary>
        /// <param name="s"></param>
        public void SetPortId(string s)
        {
            m_sComPort = s;
        }

        /// <summary>
        /// get the baud rate
        /// </summary>
        /// <returns></returns>
        public string GetBaudRate()
        {
            return m_sBaud;
        }

        /// <summary>
        /// set baud rate
        /// </summary>
        /// <param name="s"></param>
        public void SetBaudRate(string s)
        {
            m_sBaud = s;
        }

        /// <summary>
        /// get the data bits
        /// </summary>
        /// <returns></returns>
        public string GetDataBits()
        {
            return m_sDataBits;
        }

        /// <summary>
        /// set the data bits
        /// </summary>
        /// <param name="s"></param>
        public void SetDataBits(string s)
        {
            m_sDataBits = s;
        }

        /// <summary>
        /// get the stop bits
        /// </summary>
        /// <returns></returns>
        public string GetStopBits()
        {
            return m_sStopBits;
        }

        /// <summary>
        /// set the stop bits
        /// </summary>
        /// <param name="s"></param>
        public void SetStopBits(string s)
        {
            m_sStopBits = s;
        }

        /// <summary>
        /// get the parity
        /// </summary>
        /// <returns></returns>
        public string GetParity()
        {
            return m_sParity;
        }

        /// <summary>
        /// set the parity
        /// </summary>
        /// <param name="s"></param>
        public void SetParity(string s)
        {
            m_sParity = s;
        }


        /// <summary>
        /// get the serial break duration, in ms
        /// </summary>
        /// <returns></returns>
        public string GetBreakDuration()
        {
            return m_sBreakDuration;
        }

        /// <summary>
        /// set the serial break duration
        /// </summary>
        /// <param name="s"></param>
        public void SetBreakDuration(string s)
        {
            m_sBreakDuration = s;
        }

        /// <summary>
        /// is this this type of stream?
        /// </summary>
        /// <param name="sf"></param>
        /// <returns></returns>
        public bool IsType(StreamFormat sf)
        {
            // A bitwise test, so it is true when every bit of sf is set in the current format.
            // With a combined format such as NumLsStuffed, IsType can be true for each flag it
            // holds, and IsType of a zero value is always true.
            return ((m_Format & sf) == sf);
        }

        /// <summary>
        /// get the stream format
        /// </summary>
        /// <returns></returns>
        public StreamFormat GetFormat()
        {
            return m_Format;
        }

        /// <summary>
        /// Get teh datalog suffix
        /// </summary>
        /// <returns></returns>
        public string GetLogSuffix()
        {
            // An empty suffix, zero period and zero flags mark this port as one that never logs.
            return "";
        }

        /// <summary>
        /// get the datalog rate
        /// </summary>
        /// <returns></returns>
        public UInt16 GetLogPeriod()
        {
            return 0;
        }

        /// <summary>
        /// get logging
        /// </summary>
        /// <returns></returns>
        public bool GetLogging()
        {
            return false;
        }

        /// <summary>
        /// Get the port name
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            // A fixed name is returned whatever port is set; use GetPortId or ToString for the
            // port itself.
            return "SerialLodestar";
        }

        /// <summary>
        /// Get the log flags
        /// </summary>
        /// <returns></returns>
        public int GetLogFlags()
        {
            return 0;
        }

        /// <summary>
        /// Set the log flags. Log flags are not used by this port.
        /// </summary>
        /// <param name="nFlag"></param>
        public void SetLogFlags(int nFlag)
        {
        }


		/// <summary>
		/// set the command format
		/// </summary>
		/// <param name="sf"></param>
		public void SetFormat(StreamFormat sf)
        {
            m_Format = sf;
        }

        /// <summary>
        /// sets the logging suffix
        /// </summary>
        /// <param name="s"></param>
        public void SetLogSuffix(string s)
        {
            // Logging and naming are fixed for this port; callers must not use the setters, which
            // throw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// sets the logging period
        /// </summary>
        /// <param name="s"></param>
        public void SetLogPeriod(UInt16 s)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// set to record
        /// </summary>
        /// <param name="b"></param>
        public void SetLogging(bool b)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// set the name
        /// </summary>
        /// <param name="s"></param>
        public void SetName(string s)
        {
            throw new NotSupportedException();
        }


        #endregion

        /// <summary>
        /// Copies the port from another serial config
        /// </summary>
        /// <param name="pc"></param>
        /// <returns>true if there was a change</returns>
        public bool UpdateDetails(IPortConfig pc)
        {
            bool bChanged = false;

            try
            {
                // A config that is not an ISerialConfig throws on this cast; the catch leaves the
                // port unchanged and returns false. Only the port id is copied: baud, parity, bits
                // and format keep their own values.
                ISerialConfig sc = (ISerialConfig)pc;
                if (m_sComPort != sc.GetPortId())
                {
                    m_sComPort = sc.GetPortId();
                    bChanged = true;
                }
            }
            catch (Exception) { };

            return bChanged;
        }

        /// <summary>
        /// Converts the old format types from the 1 character format to the new one
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected static StreamFormat ConvertStreamFormat(string s)
		{
			StreamFormat sf = StreamFormat.ASCII;

			// Unknown codes, including Format values written by SetConfig that match no case here,
			// fall back to AsciiNum. Matching ignores case, so "ASCII", "Ascii" and "a" all map to
			// AsciiNum. A null string throws here.
			switch (s.ToLower())
			{
				case "a5":
					// "a5" maps to NumLsStuffed, not to a plain numeric format, so streams saved
					// under that code keep the same decoding.
					sf = StreamFormat.LsStuff;	// the 'a5' was extracted from Numeric, then LsStuffed, so keep this
					break;
				case "ascii":
				case "a":
					sf = StreamFormat.ASCII;
					break;
				case "bytestuffed":
				case "b":
					sf = StreamFormat.ByteStuffed;
					break;
				case "lsstuff":
				case "l":
					sf = StreamFormat.LsStuff;
					break;
				case "nshascii":
				case "n":
					sf = StreamFormat.NshASCII;
					break;
				case "nl":
				case "nshlsstuffed":
					sf = StreamFormat.NshLsStuffed;
					break;
			}

			return sf;
		}

    }
}
