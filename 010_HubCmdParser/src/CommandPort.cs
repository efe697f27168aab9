/*
 * Port, file-listing and configuration-loading commands share the same life cycle. The constructor
 * decodes the parameter text into fields and sets m_IsValid. Execute passes those fields to one
 * IManager call and stores its string. CreateReply returns that string, or an ErrorString element
 * naming the expected syntax. MNPT resolves a port name to an id with PortNameToId when no ID was
 * given, GTPT passes the name straight to GetPort, LDCF appends .xml before loading, and NWPT
 * decodes a comma-separated name, format and type.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace HubCmdParser
{
    public class LDCF_Command : HubParser_Command
    {
        /// <summary>
        /// Holds the decoded base name until Execute overwrites it with LoadCfg's return value,
        /// which then forms the whole reply.
        /// </summary>
        public string m_sFile = "";

        public LDCF_Command(IManager m, string sParams)
            : base(m)
        {
            // The File group may be empty, so "FL" alone decodes as valid and Execute then loads
            // ".xml".
            ConfigureDecoder("[ ]*FL[ ]*?(?<File>[A-Za-z0-9_]*)[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                // For example, "FLsetup" sends "setup.xml" to the manager.
                m_sFile = m_Manager.LoadCfg(string.Format("{0}.xml", m_sFile));
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = m_sFile;
            }
            else
            {
                string sError = ">Failed - LDCF:FL<file>";
                sRet = string.Format("<ErrorString Error=\"{0}\" />", sError);
            }
            return sRet;
        }

        public override bool DecodeCmd(string sParams)
        {
            bool bRet = false;

            if (this.CommandParser.IsMatch(sParams))
            {
                Match m = this.CommandParser.Match(sParams);
                if (m != null)
                {
                    m_sFile = m.Groups["File"].Value;
                    bRet = true;
                }
            }
            return bRet;
        }
    }

    class MNPT_Command : HubParser_Command
    {
        public string m_sName = "";
        /// <summary>
        /// Zero means no ID was decoded, which makes Execute resolve m_sName through PortNameToId.
        /// </summary>
        public ushort m_nId = 0;
        public string m_sRet = "";

        public MNPT_Command(IManager m, string sParams)
            : base(m)
        {
            ConfigureDecoder("[ ]*((NM[ ]*?(?<Name>[A-Za-z0-9_]+))|(ID[ ]*?(?<Id>[0-9]+)))[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;
            if (IsValid())
            {
                if (m_nId == 0)
                {
                    // ID0 also decodes to zero and so triggers a lookup of the empty name.
                    m_nId = m_Manager.PortNameToId(m_sName);
                }
                // A zero id from the lookup skips MonitorPort. CreateReply then returns the empty
                // m_sRet, because validity reflects only decoding.
                if (m_nId > 0)
                {
                    m_sRet = m_Manager.MonitorPort(m_nId);
                    bRet = true;
                }
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = m_sRet;
            }
            else
            {
                string sError = ">Failed - MNPT:NM<Port Name>|ID<Port Id>";
                sRet = string.Format("<ErrorString Error=\"{0}\" />", sError);
            }
            return sRet;
        }

        public override bool DecodeCmd(string sParams)
        {
            bool bRet = false;

            if (this.CommandParser.IsMatch(sParams))
            {
                Match m = this.CommandParser.Match(sParams);
                if (m != null)
                {
                    if (m.Groups["Id"].Success)
                    {
                        // Values above 65535 throw OverflowException from Convert.ToUInt16 during
                        // construction.
                        m_nId = Convert.ToUInt16(m.Groups["Id"].Value);
                        bRet = true;
                    }
                    else if (m.Groups["Name"].Success)
                    {
                        m_sName = m.Groups["Name"].Value;
                        bRet = true;
                    }
                }
            }
            return bRet;
        }
    }

    class GTPT_Command : HubParser_Command
    {
        public string m_sName = "";
        public string m_sRet = "";

        public GTPT_Command(IManager m, string sParams)
            : base(m)
        {
            // Only lookup by name is supported here, and the name needs at least one letter, digit
            // or underscore after NM.
            ConfigureDecoder("[ ]*NM[ ]*?(?<Name>[A-Za-z0-9_]+)[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                // The string overload of GetPort is used; the ushort overload is not reached from
                // this command.
                m_sRet = m_Manager.GetPort(m_sName);
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = m_sRet;
            }
            else
            {
                string sError = ">Failed - GTPT:NM<Port Name>";
                sRet = string.Format("<ErrorString Error=\"{0}\" />", sError);
            }
            return sRet;
        }


        public override bool DecodeCmd(string sParams)
        {
            bool bRet = false;

            if (this.CommandParser.IsMatch(sParams))
            {
                Match m = this.CommandParser.Match(sParams);
                if (m != null)
                {
                    m_sName = m.Groups["Name"].Value;
                    bRet = true;
                }
            }
            return bRet;
        }
    }

    class LSSR_Command : HubParser_Command
    {
        public string m_sName = "";
        public string m_sRet = "";

        public LSSR_Command(IManager m, string sParams)
            : base(m)
        {
            // The pattern can match zero characters, so this command decodes as valid for any
            // parameter text.
            ConfigureDecoder("[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                m_sRet = m_Manager.ListSerialPorts();
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = m_sRet;
            }
            else
            {
                string sError = ">Failed - LSSR:";
                sRet = string.Format("<ErrorString Error=\"{0}\" />", sError);
            }
            return sRet;
        }


        public override bool DecodeCmd(string sParams)
        {
            bool bRet = false;

            if (this.CommandParser.IsMatch(sParams))
            {
                bRet = true;
            }
            return bRet;
        }
    }

    class LSFL_Command : HubParser_Command
    {
        public string m_sName = "";
        public string m_sRet = "";

        public LSFL_Command(IManager m, string sParams)
            : base(m)
        {
            ConfigureDecoder("[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                // The file listing comes back from the manager as a ready-made string and is used
                // unchanged as the reply.
                m_sRet = m_Manager.ListFiles();
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = m_sRet;
            }
            else
            {
                string sError = ">Failed - GTFL:";
                sRet = string.Format("<ErrorString Error=\"{0}\" />", sError);
            }
            return sRet;
        }


        public override bool DecodeCmd(string sParams)
        {
            bool bRet = false;

            if (this.CommandParser.IsMatch(sParams))
            {
                bRet = true;
            }
            return bRet;
        }
    }

    class NWPT_Command : HubParser_Command
    {
        public string m_sName = "";
        public string m_sType = "";
        public string m_sFormat = "";
        public string m_sRet = "";

        public NWPT_Command(IManager m, string sParams)
            : base(m)
        {
            // Fields must come in the order NM, FM, TP, and Type may be empty: "NMgps,FMAscii,TP"
            // decodes Type as "". As in NWPP, spaces after NM become leading spaces of the name
            // because Name accepts spaces.
            ConfigureDecoder("[ ]*NM[ ]*?(?<Name>[A-Za-z0-9_ ]+),[ ]*FM[ ]*?(?<Format>[A-Za-z0-9]+)[ ]*,[ ]*TP[ ]*(?<Type>[A-Za-z0-9]*)[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                // NewPort takes type before format, the reverse of their order in the parameter
                // text.
                m_sRet = m_Manager.NewPort(m_sName, m_sType, m_sFormat);
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = m_sRet;
            }
            else
            {
                string sError = ">Failed - NWPT:NM<Port Name>,TP<Serial|Server|Client>,FM<A5|Ascii|ByteStuffed|LsStuffed|LsStuffed2>\r\n";
                sRet = string.Format("<ErrorString Error=\"{0}\" />", sError);
            }
            return sRet;
        }

        public override bool DecodeCmd(string sParams)
        {
            bool bRet = false;

            if (this.CommandParser.IsMatch(sParams))
            {
                Match m = this.CommandParser.Match(sParams);
                if (m != null)
                {
                    m_sName = m.Groups["Name"].Value;
                    m_sType = m.Groups["Type"].Value;
                    m_sFormat = m.Groups["Format"].Value;
                    bRet = true;
                }
            }
            return bRet;
        }
    }
}
