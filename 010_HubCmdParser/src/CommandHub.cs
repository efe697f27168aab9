/*
 * Hub-level commands wrap one IManager call each, and only MNHB takes an argument (ON or OFF).
 * Each constructor sets its pattern with ConfigureDecoder and stores DecodeCmd's result in
 * m_IsValid. Execute calls the manager only when that flag is true and keeps the returned string.
 * CreateReply then returns that string, or an ErrorString element naming the command when decoding
 * failed. Execute has to run before CreateReply, or a valid command replies with the empty initial
 * field.
 */
using System.Text.RegularExpressions;


namespace HubCmdParser
{
    class EXIT_Command : HubParser_Command
    {
        public string m_sRet = "";

        public EXIT_Command(IManager m, string sParams)
            : base(m)
        {
            // The pattern is unanchored and can match zero characters, so IsMatch succeeds on any
            // string and EXIT decodes as valid whatever text follows it.
            ConfigureDecoder("[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                // Execute reports true as soon as the manager has been called; the content of the
                // returned string is not inspected here or in CreateReply.
                m_sRet = m_Manager.ExitApp();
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
                string sError = ">Failed - EXIT:";
                // The error text is placed into the attribute as it stands, so the leading '>'
                // ends up inside the quoted Error value.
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
    /// Fetches the status; a valid command replies with the manager's answer.
    /// </summary>
    class GTST_Command : HubParser_Command
    {
        private string m_sCfg = "";

        public GTST_Command(IManager m, string sParams)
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
                m_sCfg = m_Manager.GetStatus();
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
                string sError = ">Failed - GTST:";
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



    class MNHB_Command : HubParser_Command
    {
        /// <summary>
        /// Starts as true and is overwritten only when DecodeCmd matches, so on a valid command it
        /// always holds the decoded switch.
        /// </summary>
        public bool m_bOn = true;
        public string m_sRet = "";

        public MNHB_Command(IManager m, string sParams)
            : base(m)
        {
            // With IgnoreCase and no anchor, the lazy leading spaces let the match start at the
            // first O that is followed by a run of N and F anywhere in the text. For example,
            // "ONN" captures "ONN", which the comparison below turns into false. Input with no
            // such run fails to decode.
            ConfigureDecoder("[ ]*?(?<On>O[NF]+)[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;
            if (IsValid())
            {
                m_sRet = m_Manager.MonitorHub(m_bOn);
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
                string sError = ">Failed - MNHB:ON|OFF";
                sRet = string.Format("<ErrorString Error=\"{0}\" />", sError);
            }
            return sRet;
        }

        public override bool DecodeCmd(string sParams)
        {
            bool bRet = false;

            if (this.CommandParser.IsMatch(sParams))
            {
                // Match is called again after IsMatch, so the pattern runs twice on the same text;
                // the second call supplies the groups.
                Match m = this.CommandParser.Match(sParams);
                if (m != null)
                {
                    // Any case of "ON" sets true; "OFF" or "ONF" give false.
                    m_bOn = string.Equals(m.Groups["On"].Value, "ON", System.StringComparison.OrdinalIgnoreCase);
                    bRet = true;
                }
            }
            return bRet;
        }
    }


    class LGFL_Command : HubParser_Command
    {
        public string m_sRet = "";

        public LGFL_Command(IManager m, string sParams)
            : base(m)
        {
            // No file name is captured, whatever the error text shows; Flush is called without
            // arguments.
            ConfigureDecoder("[ ]*\\r?\\n?");
            m_IsValid = DecodeCmd(sParams);
        }

        public override bool Execute()
        {
            bool bRet = false;

            if (IsValid())
            {
                m_sRet = m_Manager.Flush();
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
                string sError = ">Failed - Flush:<file>";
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

}
