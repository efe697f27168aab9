/*
 * Turns "SYS RP", "SYS LA" and "SYS MA" reply lines into lever-arm records. InitCommandResponses
 * registers one pattern per form. ParseMsg matches an incoming line against those patterns, reads
 * the LaNo number, then finds or creates that LeverArmCfg and hands it the parsed values. The
 * instance is a lazily built singleton obtained through GetCfg, and the change notification is a
 * static event shared by all callers. After a lever-arm update, both this class's ListChangedEvent
 * and LeverArmCfg's own list-changed notification are raised so pages can refresh.
 */
using System;
using System.Text.RegularExpressions;
using PageInterfaces;

namespace LsCommsPage
{
	public class OffsetsCfg : GenericCfg
	{
		// Singleton
		static OffsetsCfg s_config;
		private OffsetsCfg()
		{
		}

		// Static Method - everyone must call this to get the config
		public static OffsetsCfg GetCfg()
		{
			// The first call builds the instance and runs Initialise on it; later calls return the
			// same object, so every caller of GetCfg shares one pattern list.
			if (null == s_config)
			{
				s_config = new OffsetsCfg();
				s_config.Initialise();
			}

			return s_config;
		}

		#region Notify Change of List

		// Delegate that pages use to receive information when things change.
		// All event handlers have the same signature
		static event GenericPage.PropertyChangedHandler ListChangedEvent;
		/// <summary>
		/// The event is static, so a subscribed handler stays referenced until it is removed with
		/// the same delegate.
		/// </summary>
		public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
		{
			ListChangedEvent += ev;
		}

		public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
		{
			ListChangedEvent -= ev;
		}

		// Fire the event - all subscribers will receive callback to update themselves
		public static void FireListChanged()
		{
			// The null-conditional call makes firing with no subscribers a no-op.
			ListChangedEvent?.Invoke();
		}

		#endregion

		// Private Methods/Variables
		// Base Class Overrides
		protected override void InitCommandResponses()
		{
			// ParseMsg tries the sets in this order and uses only the first one whose pattern
			// matches.
			InitOffset();
			InitOffsetLA();
			InitOffsetMA();
		}

		// Command Responses
		private void InitOffset()
		{
			// Create Regular expression
			CommandSet cmdSet = new CommandSet("SYS RP (?<LaNo>[0-9]+)[ ]*(?<X>[0-9\\.e\\+\\-]+)[ ]*(?<Y>[0-9\\.e\\+\\-]+)[ ]*(?<Z>[0-9\\.e\\+\\-]+)[ ]*" +
												"(?<A>[0-9\\.e\\+\\-]+)[ ]+(?<B>[0-9\\.e\\+\\-]+)[ ]+(?<C>[0-9\\.e\\+\\-]+)", "Remote Point settings");
			// Parameter names mirror the named groups in the pattern. X, Y and Z may follow with
			// no space, while A, B and C need at least one. Example: "SYS RP 3 0.1 0.2 0.3 10 20
			// 30" gives LaNo 3, X 0.1, Y 0.2, Z 0.3, A 10, B 20, C 30.
			cmdSet.m_lsParams.Add(new ParseCfgParam("LaNo"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("X"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("Y"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("Z"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("A"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("B"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("C"));
			m_lsRegEx.Add(cmdSet);
			// Only the full RP form is added to m_CmdResponseList, as lower-case "sys rp"; the LA
			// and MA forms are not.
			m_CmdResponseList.Add("sys rp");
		}

		private void InitOffsetLA()
		{
			// Create Regular expression
			CommandSet cmdSet = new CommandSet("SYS LA (?<LaNo>[0-9]+)[ ]*(?<X>[0-9\\.e\\+\\-]+)[ ]*(?<Y>[0-9\\.e\\+\\-]+)[ ]*(?<Z>[0-9\\.e\\+\\-]+)", "Remote Point settings");
			// Position part only: "SYS LA 2 0.1 -0.5 1e-3" gives LaNo 2, X 0.1, Y -0.5, Z 1e-3.
			cmdSet.m_lsParams.Add(new ParseCfgParam("LaNo"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("X"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("Y"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("Z"));
			m_lsRegEx.Add(cmdSet);
		}

		private void InitOffsetMA()
		{
			// Create Regular expression
			CommandSet cmdSet = new CommandSet("SYS MA (?<LaNo>[0-9]+)[ ]*(?<A>[0-9\\.e\\+\\-]+)[ ]+(?<B>[0-9\\.e\\+\\-]+)[ ]+(?<C>[0-9\\.e\\+\\-]+)", "Remote Point settings");
			// Angles only, and each of A, B and C must be separated from the value before it by at
			// least one space.
			cmdSet.m_lsParams.Add(new ParseCfgParam("LaNo"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("A"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("B"));
			cmdSet.m_lsParams.Add(new ParseCfgParam("C"));
			m_lsRegEx.Add(cmdSet);
		}


        public override bool ParseMsg(string sMsg)
        {
            // Lines not starting with upper-case "SYS" return false at once, without touching any
            // lever arm.
            if (!sMsg.StartsWith("SYS"))
            {
                return false;
            }

            bool bFound = false;

            // Loop through and find the string
            foreach (CommandSet cs in m_lsRegEx)
            {
                // The patterns are not anchored, so a match anywhere in the line counts; the loop
                // stops at the first set that matches.
                if (cs.m_RegEx.IsMatch(sMsg))
                {
                    foreach (Match m in cs.m_RegEx.Matches(sMsg))
                    {
                        if (cs.ParseCmds(m))
                        {
                            // Are we handling a lever arm?
                            if (!string.IsNullOrEmpty(cs.FindParam("LaNo")))
                            {
                                // Convert.ToByte throws for a lever-arm number above 255, which
                                // the [0-9]+ group allows. Example: "SYS LA 2 ..." finds or
                                // creates lever arm 2 and copies the parsed values into it.
                                byte LaNo = Convert.ToByte(cs.FindParam("LaNo"));
                                LeverArmCfg lCfg = LeverArmCfg.FindLeverArmFromId(LaNo);
                                if (null != lCfg)
                                {
                                    lCfg.SetParams(cs);
                                }
                                else
                                {
                                    lCfg = LeverArmCfg.Add(LaNo);
                                    lCfg.SetParams(cs);
                                }
                                FireListChanged();

                                // Only the first match that yields a lever-arm number is applied.
                                break;
                            }
                        }
                    }

                    // bFound is set once a pattern matches, even if ParseCmds rejected every
                    // match, so the caller still sees the line as handled.
                    bFound = true;
                    m_sDescription = cs.ToString();
                    break;
                }
            }

            // Do we need to update objects?
            if (bFound)
            {
                // Raised for any matched line, in addition to this class's own event raised above
                // for a lever-arm update.
                LeverArmCfg.FireListChanged();
            }

            return bFound;
        }

        /// <summary>
        /// Left empty because the ParseMsg override applies lever-arm values itself.
        /// </summary>
        protected override void ProcessCmd(CommandSet cmd)
        {
        }
    }
}
