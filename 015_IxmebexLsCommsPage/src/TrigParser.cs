/*
 * Singleton parser for device replies that begin with "TRIG" and name trigger 1 to 4. Each reply
 * form is registered as a regex-backed CommandSet with named parameters. ParseMsg screens out
 * non-trigger messages before handing the rest to the base parser. ProcessCmd sends a matched
 * command to the numbered entry in CommCfg.m_trigList. When the base parse succeeds,
 * CommCfg.FireListChanged notifies listeners.
 */
using System;
using PageInterfaces;

namespace LsCommsPage
{
	public class TrigParser : GenericCfg
	{
        /// <summary>
        /// Shared instance, created on the first GetCfg call and reused after that.
        /// </summary>
        private static TrigParser s_config = null;

        private TrigParser()
		{
		}

        /// <summary>
        /// The instance is stored in s_config before Initialise runs, so later calls return the
        /// same object without initialising it again.
        /// </summary>
        public static TrigParser GetCfg()
        {
            if (s_config != null) return s_config;
            s_config = new TrigParser();
            s_config.Initialise();
            return s_config;
        }

        protected override void InitCommandResponses()
        {
            InitTrigActiveResp();
            InitTrigGoResp();
            InitTrigInputResp();
            InitTrigPeriodResp();
            InitTrigSlaveResp();
            InitTrigSlavePortResp();
            InitTrigSlaveNoneResp();
            InitTrigStartResp();
            InitTrigWidthResp();

            // Besides the reply patterns, "trig list" is also added to m_CmdResponseList.
            m_CmdResponseList.Add("trig list");
        }

        private void InitTrigActiveResp()
        {
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) ACTIVE (?<Active>[01])",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("Active"));
            // This set lists Active before TrigNo, but ProcessCmd finds TrigNo by name, so the
            // order does not matter for routing.
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigWidthResp()
        {
            // Needs leading digits, then any run of digits and dots, so both 12 and 12.5 match.
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) WIDTH (?<Width>[0-9]+[\.0-9]*)",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            x.m_lsParams.Add(new ParseCfgParam("Width"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigPeriodResp()
        {
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) PERIOD (?<Period>[0-9]+[\.0-9]*)",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            x.m_lsParams.Add(new ParseCfgParam("Period"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigStartResp()
        {
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) START (?<Start>[0-9]+[\.0-9]*)",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            x.m_lsParams.Add(new ParseCfgParam("Start"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigInputResp()
        {
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) INPUT (?<Input>[0-9])",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            x.m_lsParams.Add(new ParseCfgParam("Input"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigSlaveNoneResp()
        {
            // A digit must follow SLAVE directly, so replies of the SLAVE TRIG and SLAVE PORT
            // forms do not match this pattern.
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) SLAVE (?<Slave>[0-9])",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            // All three SLAVE forms capture into the group Slave, but each labels its second
            // parameter differently (SlaveNone, Slave, SlaveP).
            x.m_lsParams.Add(new ParseCfgParam("SlaveNone"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigSlaveResp()
        {
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) SLAVE TRIG (?<Slave>[0-9])",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            x.m_lsParams.Add(new ParseCfgParam("Slave"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigSlavePortResp()
        {
            var x = new CommandSet(@"TRIG (?<TrigNo>[1-4]) SLAVE PORT (?<Slave>[0-9])",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            x.m_lsParams.Add(new ParseCfgParam("SlaveP"));

            m_lsRegEx.Add(x);
        }

        private void InitTrigGoResp()
        {
            // The spaces are optional here, so both "TRIG1GO1" and "TRIG 1 GO 1" match.
            var x = new CommandSet(@"TRIG[ ]*(?<TrigNo>[1-4])[ ]*GO[ ]*(?<Go>[0-9])",
                "Trigger information");
            x.m_lsParams.Add(new ParseCfgParam("TrigNo"));
            x.m_lsParams.Add(new ParseCfgParam("Go"));

            m_lsRegEx.Add(x);
        }

        public override bool ParseMsg(string sMsg)
        {
            // This prefix check is case-sensitive and returns false before any regex work is done.
            if (!sMsg.StartsWith("TRIG")) return false;

            bool result = base.ParseMsg(sMsg);

            // Listeners are notified only when the base parse reports success.
            if (result) CommCfg.FireListChanged();
            
            return result;
        }

        protected override void ProcessCmd(CommandSet cmd)
        {
            bool result = false;

            // Only the TrigNo entry leads to an update, and the loop stops after the first
            // successful update.
            foreach (ParseCfgParam nv in cmd.m_lsParams)
            {
                if (nv.m_sName == "TrigNo")
                {
                    // The pattern limits TrigNo to 1 to 4, and the value is converted to a
                    // zero-based index; for example, "3" selects m_trigList[2].
                    byte trigno = Convert.ToByte(cmd.FindParam("TrigNo"));
                    // If the list has fewer entries than the number given, the command is ignored;
                    // with 2 triggers, a TRIG 3 reply changes nothing.
                    if (trigno > 0 && trigno <= CommCfg.m_trigList.Count)
                    {
                        try
                        {
                            // Any exception from UpdateTrigger is caught, and result then stays
                            // false.
                            CommCfg.m_trigList[trigno - 1].UpdateTrigger(cmd);
                            result = true;
                        }
                        catch { }
                    }
                }

                if (result) break;
            }
        }
	}
}
