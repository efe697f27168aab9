/*
 * Base for NSH text commands. Each subclass registers CommandSet regexes in InitCommandResponses,
 * builds its command text in PrepareCommand, and copies matched values into its own fields in
 * SetParams. ParseMsg tries an incoming line against every registered CommandSet and hands the
 * parsed groups to SetParams; the shown subclasses then call Notify, which runs the handler given
 * to setSpecificHandler. A one-shot timer marks a command as timed out, and the static
 * s_CurrentMsg records which command is waiting, so only one command is tracked at a time across
 * all subclasses.
 */
using System;
using System.Text;
using System.Collections.Generic; //needed for list<T> stuff

using System.Threading;

using PageInterfaces;
using HubComms;

namespace NshApi
{
    public abstract class NshBaseCmd
    {
        protected List<CommandSet> m_lsRegEx = new List<CommandSet>();

        private bool m_bInitialised = false;
        public bool m_bTimedout = false;
        public bool m_bAbort = false;

        protected string m_sDescription = "";
        protected string m_sName = "";

        protected System.Text.ASCIIEncoding m_enc = new ASCIIEncoding();

        protected Action<NshBaseCmd> m_ProcessMsg;

        /// <summary>
        /// Created disarmed. The static MsgTimeout callback is shared by every instance and acts on
        /// s_CurrentMsg rather than on the timer's owner.
        /// </summary>
        Timer m_tm = new Timer(MsgTimeout, null, Timeout.Infinite, Timeout.Infinite);
        public Int32 nTimer = 0;

        abstract protected void InitCommandResponses();

        protected void Initialise()
        {
            // The guard makes parsers register only once per instance.
            if (m_bInitialised == false)
            {
                if (m_lsRegEx != null)
                    m_lsRegEx.Clear();
                else
                    m_lsRegEx = new List<CommandSet>();

                InitCommandResponses();
                m_bInitialised = true;
            }
        }


        protected abstract bool SetParams(CommandSet ps);

        abstract protected String PrepareCommand();


        public string sName {get {return m_sName; }}

        /// <summary>
        /// Optional specification of a parser completed method
        /// </summary>
        public void setSpecificHandler(Action<NshBaseCmd> pm) { m_ProcessMsg = pm; }
        public void clearSpecificHandler() { m_ProcessMsg = null; }

        public virtual bool ParseMsg(String sMsg)
        {
            bool bParsed = false;
            // Only leading line feeds are removed; carriage returns and spaces stay.
            sMsg = sMsg.TrimStart('\n');
            foreach (CommandSet cs in m_lsRegEx)
            {
                if (cs.m_RegEx.IsMatch(sMsg))
                {
                    // Every match in the line is parsed, and bParsed keeps the result of the most
                    // recent SetParams call, so a later failing SetParams can clear an earlier
                    // success.
                    foreach (System.Text.RegularExpressions.Match m in cs.m_RegEx.Matches(sMsg))
                    {
                        if (cs.ParseCmds(m))
                            bParsed = SetParams(cs);
                    }
                    if (bParsed)
                    {
                        bParsed = true;
                        this.StopTimer();

                        m_sDescription = cs.ToString();

                        // The first CommandSet that parses wins, and later sets are not tried.
                        break;
                    }
                }
            }
            return bParsed;
        }

        public override string ToString()
        {
            return m_sDescription;
        }

        static NshBaseCmd s_CurrentMsg = null;
        public static NshBaseCmd isBusy()
        {
            return s_CurrentMsg;
        }

        protected static void MsgTimeout(object state)
        {
            if (s_CurrentMsg != null)
            {
                s_CurrentMsg.m_bTimedout = true;

                try
                {
                }
                catch (Exception)
                {

                }
            }
        }

        public void StartTimer()
        {
            m_bTimedout = false;
            m_bAbort = false;

            // Claims the shared slot, replacing whichever command was waiting before.
            if (s_CurrentMsg != this) s_CurrentMsg = this;

            // With nTimer at 0 no timeout is armed. StopTimer resets nTimer to 0, so it has to be
            // set again before each StartTimer to get a timeout.
            if (nTimer > 0)
            {
                // A period of -1 makes the timer fire once after nTimer milliseconds.
                m_tm.Change(nTimer, -1);
            }
        }

        public void StopTimer()
        {
            nTimer = 0;
            m_tm.Change(-1, -1);
            // Clears the shared slot even if another command had claimed it.
            s_CurrentMsg = null;
        }


        protected virtual void Notify()
        {
            // Exceptions thrown by the handler are swallowed, so parsing carries on.
            try
            {
                if (m_ProcessMsg != null)
                    m_ProcessMsg(this);
            }
            catch (Exception)
            {

            }
        }

    }
}
