/*
 * Pipe commands and the configuration save and fetch commands parse their parameter text with a
 * per-command regex into public fields, then pass those fields to IManager. GTPP and ENPP accept
 * either NM<name> or ID<number>. When only a name is given, Execute turns it into an id through
 * PipeNameToId and calls the manager only for a non-zero id. NWPP splits a comma-separated name,
 * input port, output port and hex filter. SVCN and SVCF store the manager's answer in their file
 * field and format it into a >SVCx:FL reply; the others return the manager's string unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace HubCmdParser
{
    class GTPP_Command : HubParser_Command
    {
        public string m_sName = "";
        /// <summary>
        /// Zero means no id was decoded, which makes Execute look the pipe up by m_sName instead.
        /// </summary>
        public ushort m_nId = 0;
        public string m_sRet = "";

        public GTPP_Command(IManager m, string sParams)
            : base(m)
        {
            // Spaces are spelled [ ] because IgnorePatternWhitespace drops bare spaces from the
            // pattern but keeps those inside a character class. With IgnoreCase, "nm" and "id"
            // also match. For example, "NMPump_1" fills Name with "Pump_1", and "ID 12" fills Id
            // with "12".
            ConfigureDecoder("[ ]*((NM[ ]*?(?<Name>[A-Za-z0-9_]+))|(ID[ ]*?(?<Id>[0-9]+)))[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                // An explicit ID0 also decodes to zero, so it too falls through to a lookup of the
                // empty name.
                if (m_nId == 0)
                {
                    m_nId = m_Manager.PipeNameToId(m_sName);
                }
                // When PipeNameToId yields zero, m_sRet stays empty and Execute returns false.
                // CreateReply still takes the valid branch, because validity reflects only
                // decoding, and returns that empty string.
                if (m_nId > 0)
                {
                    m_sRet = m_Manager.GetPipe(m_nId);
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
                string sError = ">Failed - GTPP:NM<Pipe Name>|ID<Pipe Id>";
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
                    // Id is tested first, though the alternation lets only one of the two groups
                    // succeed. Digits above 65535 make Convert.ToUInt16 throw OverflowException
                    // out of the constructor.
                    if (m.Groups["Id"].Success)
                    {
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

    class SVCN_Command : HubParser_Command
    {
        public string m_sFile = "";

        public SVCN_Command(IManager m, string sParams)
            : base(m)
        {
            // The File group is greedy over letters, digits, underscores and spaces, so trailing
            // spaces stay in the name: "FLmy cfg  " yields "my cfg  " and the final [ ]* matches
            // nothing.
            ConfigureDecoder("[ ]*FL[ ]*?(?<File>[sA-Za-z0-9][0-9A-Za-z_ ]*)[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                // m_sFile is replaced by SaveCfg's return value, so the reply echoes that value
                // rather than the requested name. If Execute is never called, the reply echoes the
                // decoded name instead.
                m_sFile = m_Manager.SaveCfg(m_sFile);
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = string.Format(">SVCN:FL{0}", m_sFile);
            }
            else
            {
                string sError = ">Failed - SVCN:FL<file>";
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

    class SVCF_Command : HubParser_Command
    {
        public string m_sFile = "";

        public SVCF_Command(IManager m, string sParams)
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
                // The parameterless SaveCfg overload is used here. Its return value becomes the
                // file part of the >SVCF:FL reply built below.
                m_sFile = m_Manager.SaveCfg();
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = string.Format(">SVCF:FL{0}", m_sFile);
            }
            else
            {
                string sError = ">Failed - SVCF:";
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

    /// <summary>
    /// Fetches the configuration; a valid command replies with the manager's answer.
    /// </summary>
    class GTCF_Command : HubParser_Command
    {
        private string m_sCfg = "";

        public GTCF_Command(IManager m, string sParams)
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
                // The manager's configuration text is stored as it is and becomes the complete
                // reply.
                m_sCfg = m_Manager.GetCfg();
                bRet = true;
            }
            return bRet;
        }

        public override string CreateReply()
        {
            string sRet = string.Empty;

            if (IsValid())
            {
                sRet = m_sCfg;
            }
            else
            {
                string sError = ">Failed - GTCF:";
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

    class ENPP_Command : HubParser_Command
    {
        public string m_sName = "";
        public ushort m_nId = 0;
        public string m_sRet = "";

        public ENPP_Command(IManager m, string sParams)
            : base(m)
        {
            // Same NM/ID grammar as GTPP. A name is turned into an id only in Execute, so decoding
            // never touches the manager.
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
                    m_nId = m_Manager.PipeNameToId(m_sName);
                }
                // A zero id after the lookup leaves EnablePipe uncalled and the reply empty.
                if (m_nId > 0)
                {
                    m_sRet = m_Manager.EnablePipe(m_nId);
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
                string sError = ">Failed - ENPP:NM<Pipe Name>|ID<Pipe Id>";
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

    class NWPP_Command : HubParser_Command
    {
        public ushort m_nIn = 0;
        public ushort m_nOut = 0;
        public string m_sName = "";
        public string m_sFilter = "";
        public string m_sRet = "";

        public NWPP_Command(IManager m, string sParams)
            : base(m)
        {
            // All four fields are required, in this order and separated by commas. NM[ ]*? is lazy
            // and Name accepts spaces, so spaces after NM become part of the name. For example,
            // "NM main, IN1, OT2, FL0A" gives Name " main", In 1, Out 2 and Filter "0A". Spaces
            // before the first comma are kept in the name as well.
            ConfigureDecoder("[ ]*NM[ ]*?(?<Name>[A-Za-z0-9_ ]+),[ ]*IN[ ]*(?<Input>[0-9]+)[ ]*,[ ]*OT[ ]*(?<Output>[0-9]+)[ ]*,[ ]*FL[ ]*(?<Filter>[0-9A-Fa-f]+)[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                m_sRet = m_Manager.NewPipe(m_sName, m_nIn, m_nOut, m_sFilter);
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
                string sError = ">Failed - NWPP:NM<Pipe Name>,IN<Port Id>,OT<Port Id>,FL<Tag>";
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
                    // Input and Output must fit a ushort; larger numbers throw OverflowException
                    // from Convert.ToUInt16 while the command is being constructed.
                    m_nIn = Convert.ToUInt16(m.Groups["Input"].Value);
                    m_nOut = Convert.ToUInt16(m.Groups["Output"].Value);
                    // The filter stays as the matched hexadecimal text and is handed to NewPipe
                    // without numeric conversion.
                    m_sFilter = m.Groups["Filter"].Value;
                    bRet = true;
                }
            }
            return bRet;
        }
    }
}
