/*
 * Singleton parser for the hub's firmware version reply, created and initialised once by its
 * static constructor. Its single CommandSet captures the dotted version number into m_sVersion.
 * SetParams then calls Notify so the registered handler runs, and NshController uses that handler
 * to start the port and power queries.
 */
using System;

using PageInterfaces;

namespace NshApi
{
    public class NshCmdVersion : NshBaseCmd
    {
        public string m_sVersion = "";

        private static NshCmdVersion s_Command;
        private NshCmdVersion()
            : base()
        {
            m_sName = "Version";
        }
        /// <summary>
        /// Static construction makes sure Initialise has registered the parser before getCommand
        /// hands the instance out.
        /// </summary>
        static NshCmdVersion(){s_Command=new NshCmdVersion();s_Command.Initialise();}
        public static NshCmdVersion getCommand(){return s_Command;}

        #region Overrides
        protected override void InitCommandResponses()
        {
            InitVersion();
        }
        #endregion Overrides

        #region Version
        /// <summary>
        /// Inits the version parser
        /// </summary>
        private void InitVersion()
        {
            // Matches text such as "NSH>Firmware : 1.2.3" and captures 1.2.3. Only digits and dots
            // are taken, and the spacing around the colon must be exact.
            CommandSet cs_r =
                new CommandSet("NSH>Firmware : (?<Version>[0-9.]+)", "Version Response");
            cs_r.m_lsParams.Add(new ParseCfgParam("Version"));
            m_lsRegEx.Add(cs_r);
        }

        protected override string PrepareCommand()
        {
            string sMsg = "version";
            m_bTimedout = false;
            return sMsg;
        }

        protected override bool SetParams(CommandSet ps)
        {
            foreach (ParseCfgParam pp in ps.m_lsParams)
            {
                switch (pp.m_sName)
                {
                    case "Version": m_sVersion = pp.sValue; break;
                }
            }
            this.Notify();

            return true;
        }
        #endregion Version
    }
}
