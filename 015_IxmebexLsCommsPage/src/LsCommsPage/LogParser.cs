/*
 * Turns logging-related response text into updates of the shared LogMsg state. Three regex command
 * sets are registered in a fixed order. ParseMsg tries them in that order, uses only the first
 * that matches, and passes each parsed match to ProcessCmd. ProcessCmd then clears the message
 * list, adds one message name, or sets the logs for a port.
 */
using System;
using PageInterfaces;
using System.Text.RegularExpressions;
namespace LsCommsPage
{
    public class LogParser : GenericCfg
    {
        protected override void InitCommandResponses()
        {
            InitLogMsgClearResp();
            InitLogMsgList();
            InitLogMsgNamesResp();
            m_CmdResponseList.Add("log msg list");
            m_CmdResponseList.Add("log list");
            
            
        }
        private void InitLogMsgClearResp()
        {
            // Registered first, so text containing log msg list is treated as a clear before the
            // other patterns are tried.
            CommandSet cfg = new CommandSet(@"log[ ]+msg[ ]+(?<LogList>list)", "Logging settings");
            cfg.m_lsParams.Add(new ParseCfgParam("LogList"));
            m_lsRegEx.Add(cfg);
        }
        private void InitLogMsgList()
        {
            CommandSet cfg = new CommandSet(@"LOG[ ]+MSG:[ ]+(?<MsgName>[a-zA-Z0-9_]+)", "Available Log messages");
            cfg.m_lsParams.Add(new ParseCfgParam("MsgName"));
            m_lsRegEx.Add(cfg);
        }
        private void InitLogMsgNamesResp()
        {
            // For LOG 2 MSG A B, PortNo captures 2 and Logs captures A B, spaces included.
            CommandSet cfg = new CommandSet(@"LOG[ ]+(?<PortNo>[0-9]+)[ ]+MSG[ ]+(?<Logs>[a-zA-Z0-9_ ]+)", "Logging settings");
            cfg.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cfg.m_lsParams.Add(new ParseCfgParam("Logs"));
            m_lsRegEx.Add(cfg);
        }
        public override bool ParseMsg(string sMsg)
        {
            bool bRet = false;
            foreach( CommandSet cmd in m_lsRegEx)
            {
                if(cmd.m_RegEx.IsMatch(sMsg) )
                {
                    foreach (Match m in cmd.m_RegEx.Matches(sMsg))
                    {
                        if(cmd.ParseCmds(m))
                        {
                            ProcessCmd(cmd);
                        }
                    }
                    // The message counts as handled once a pattern matches, even if no match
                    // parsed, and the break keeps later command sets from seeing it.
                    bRet = true;
                    m_sDescription = cmd.ToString();
                    break;
                }

            }
            return bRet;
        }
        private void ProcessCmd(CommandSet cmd)
        {
            bool bRet = false;
            foreach(ParseCfgParam param in cmd.m_lsParams)
            {
                switch(param.m_sName)
                {
                    case "PortNo":
                        // A port number above 255 makes Convert.ToByte throw an OverflowException.
                        LogMsg.SetLogs( Convert.ToByte(cmd.FindParam("PortNo")), cmd);
                        bRet = true;
                        break;
                    case "LogList":
                        LogMsg.ClearList();
                        bRet = true;
                        break;
                    case "MsgName":
                        LogMsg.AddMsg(param.sValue);
                        bRet = true;
                        break;
                }
                // Only the first recognised parameter acts, so PortNo ends the loop before Logs is
                // reached.
                if(bRet)
                {
                    break;
                }
           }
        }
    }
}
