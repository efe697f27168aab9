/*
 * Base for one set of reply patterns. A subclass fills m_lsRegEx and m_CmdResponseList in
 * InitCommandResponses, and Initialise calls that once before registering the object with
 * LodestarCfg, so Initialise must run before ParseMsg. Incoming lines reach ParseMsg, which passes
 * parameter-setting matches to ProcessCmd and keeps the matching pattern's description for
 * ToString. SendCommands pushes each queued command, in lower case, through a delegate the caller
 * supplies.
 */
using System;
using System.Collections.Generic;

namespace PageInterfaces
{
    public abstract class GenericCfg
    {
        public delegate void SendCmdDelegate(string sCmd);

        protected string m_sDescription = "";
        protected List<string> m_CmdResponseList = null;
        protected List<CommandSet> m_lsRegEx = null;
        public bool m_bCommandsSent = false;
        /// <summary>
        /// Guards Initialise so that a second call neither rebuilds the lists nor registers this
        /// object with LodestarCfg again.
        /// </summary>
        bool m_bInitialised = false;

        protected abstract void InitCommandResponses();

        /// <summary>
        /// The usual match loop: the first pattern that matches handles the line; each of its
        /// matches that sets a parameter goes to ProcessCmd.
        /// </summary>
        public virtual bool ParseMsg(string sMsg)
        {
            foreach (CommandSet cs in m_lsRegEx)
            {
                if (cs.m_RegEx.IsMatch(sMsg))
                {
                    foreach (System.Text.RegularExpressions.Match m in cs.m_RegEx.Matches(sMsg))
                    {
                        if (cs.ParseCmds(m))
                        {
                            ProcessCmd(cs);
                        }
                    }
                    m_sDescription = cs.ToString();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Empty hook. Subclasses override it to read cs's parameter values after each match that
        /// set at least one of them.
        /// </summary>
        protected virtual void ProcessCmd(CommandSet cs)
        {
        }

        public void Initialise()
        {
            if (!m_bInitialised)
            {
                if (m_lsRegEx != null)
                {
                    m_lsRegEx.Clear();
                }
                else
                {
                    m_lsRegEx = new List<CommandSet>(10);
                }
                if (m_CmdResponseList != null)
                {
                    m_CmdResponseList.Clear();
                }
                else
                {
                    m_CmdResponseList = new List<string>();
                }

                InitCommandResponses();
                LodestarCfg.Add(this);

                m_bInitialised = true;
            }
        }

        /// <summary>
        /// A null p does nothing and leaves m_bCommandsSent unchanged. Otherwise commands go out in
        /// list order, and the flag is set once all of them have been sent.
        /// </summary>
        public virtual void SendCommands(SendCmdDelegate p)
        {
            if (p != null)
            {
                foreach (string sCmd in m_CmdResponseList)
                {
                    p(sCmd.ToLower());
                }
                m_bCommandsSent = true;
            }
        }

        public override string ToString()
        {
            return m_sDescription;
        }
    }
}
