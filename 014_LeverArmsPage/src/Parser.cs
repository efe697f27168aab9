/*
 * Turns device response lines about lever arms and mounting angles into entries in the shared
 * lever arm configuration list. Each init method registers one regex command set and its response
 * prefix. ParseMsg tries the command sets in the order they were registered and uses the first one
 * that matches. It then finds the lever arm by number, or creates it, and copies the parsed values
 * in. After a successful parse it raises one list-changed notification.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PageInterfaces;

namespace LeverArmsPage
{
    public class Parser : PageInterfaces.GenericCfg
    {
        #region Overrides
        protected override void InitCommandResponses()
        {
            InitLeverArmResp();
            InitMountingAngleResp();
        }

        private void InitLeverArmResp()
        {
            // Here the spaces between the values may be absent. The mounting angle pattern below
            // needs at least one space between A, B and C.
            PageInterfaces.CommandSet cs = new PageInterfaces.CommandSet(@"SYS LA (?<LaNo>[0-9]+)[ ]*(?<X>[0-9\.e\+\-]+)[ ]*(?<Y>[0-9\.e\+\-]+)[ ]*(?<Z>[0-9\.e\+\-]+)","Remote Point settings");
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("LaNo"));
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("X"));
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("Y"));
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("Z"));
            m_lsRegEx.Add(cs);
            m_CmdResponseList.Add("SYS LA");
        }

        private void InitMountingAngleResp()
        {
            // The value class allows exponent forms such as 1.5e-3. The parameter names added
            // below repeat the regex group names.
            PageInterfaces.CommandSet cs = new PageInterfaces.CommandSet(@"SYS MA (?<LaNo>[0-9]+)[ ]*(?<A>[0-9\.e\+\-]+)[ ]+(?<B>[0-9\.e\+\-]+)[ ]+(?<C>[0-9\.e\+\-]+)","Remote Point settings");
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("LaNo"));
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("A"));
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("B"));
            cs.m_lsParams.Add(new PageInterfaces.ParseCfgParam("C"));
            m_lsRegEx.Add(cs);
            m_CmdResponseList.Add("SYS MA");
        }
        



        public override bool ParseMsg(string sMsg)
        {
            Match mResp;
            bool bParsed = false;

            byte byLaNo = 0;
            PageInterfaces.LeverArmCfg lver = null;

            foreach (PageInterfaces.CommandSet rx in m_lsRegEx)
            {
                // The break at the end of this block stops later command sets from being tried,
                // even if they would also match.
                if (rx.m_RegEx.IsMatch(sMsg))
                {
                    foreach (Match m1 in rx.m_RegEx.Matches(sMsg))
                    {
                        mResp = m1 as Match;
                        if (rx.ParseCmds(mResp) == true)
                        {
                            if ((string.IsNullOrEmpty(rx.FindParam("LaNo")) == false))
                            {
                                // Convert.ToByte throws OverflowException for numbers above 255,
                                // so "SYS LA 300 ..." does not parse.
                                byLaNo = Convert.ToByte(rx.FindParam("LaNo"));
                                lver = PageInterfaces.LeverArmCfg.FindLeverArmFromId(byLaNo);
                                if (lver != null)
                                {
                                    lver.SetParams(rx);
                                    // Both branches break, so only the first match in a message is
                                    // applied.
                                    break;
                                }
                                else
                                {
                                    lver = PageInterfaces.LeverArmCfg.Add(byLaNo);
                                    lver.SetParams(rx);
                                    break;

                                }
                            }
                        }
                    }

                    m_sDescription = rx.ToString();
                    // This is set whenever the pattern matched, even if ParseCmds returned false
                    // or LaNo was empty.
                    bParsed = true;
                    break;
                }
            }
            if (bParsed == true)
            {
                // Fires once per parsed message, not once per match.
                PageInterfaces.LeverArmCfg.FireListChanged();
            }
            return bParsed;
        }
        #endregion
    }
}
