/*
 * Pairs one compiled regular expression with the named parameters it fills. ParseCmds copies each
 * same-named capture group from a Match into its parameter, and FindParam reads a value back by
 * name. Because the pattern is both Multiline and Singleline, ^ and $ match at line breaks and .
 * also matches newlines.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace PageInterfaces
{
    public class CommandSet
    {
        public Regex m_RegEx;
        public List<ParseCfgParam> m_lsParams;
        public bool m_bFire = true;

        protected string m_sDescription = "";

        public CommandSet(string sReg, string Desc)
        {
            m_RegEx = new Regex(sReg, RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            m_lsParams = new List<ParseCfgParam>();
            m_sDescription = Desc;
        }

        /// <summary>
        /// Returns true when at least one parameter received a non-empty capture. A parameter whose
        /// group is empty, or is not in the pattern at all, is reset to null, so values never carry
        /// over from an earlier match.
        /// </summary>
        public bool ParseCmds(Match m)
        {
        bool bSet = false;
            
            foreach (ParseCfgParam p in m_lsParams)
            {
                Group gp = m.Groups[p.m_sName];

                if (gp != null && !String.IsNullOrEmpty(gp.Value))
                {
                    p.sValue = gp.Value;
                    bSet = true;
                }
                else
                {
                    p.sValue = null;
                }
            }
            
            return bSet;
        }

        /// <summary>
        /// Returns "" when no parameter has that name, but null when the parameter exists and had
        /// no capture in the last ParseCmds.
        /// </summary>
        public string FindParam(string s)
        {
            string sRet = "";
            foreach (ParseCfgParam p in m_lsParams)
            {
                if (p.m_sName == s)
                {
                    sRet = p.sValue;
                    break;
                }
            }
            return sRet;
        }

        public override string ToString()
        {
            return m_sDescription;
        }
    }
}
