/*
 * The abstract base class holds the manager, the compiled pattern and the validity flag that the
 * command classes use. A derived constructor must call ConfigureDecoder before DecodeCmd, since
 * CommandParser returns the stored Regex, which is null until then. The constructor then records
 * DecodeCmd's result in m_IsValid, which Execute and CreateReply consult. IManager is the back end
 * every command calls. CmdParams, together with the Get, Set and IsParamSet helpers, gives
 * name-based access to a parameter list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace HubCmdParser
{
    /// <summary>
    /// A named parameter. The one-argument constructor leaves it unset with an empty value, while
    /// the two-argument one marks it as set.
    /// </summary>
    public class CmdParams
    {
        public string m_sValue = "";
        public bool m_bSet = false;
        public string m_sName = "";

        public CmdParams(string sName)
        {
            m_sName = sName;
        }

        public CmdParams(string sName, string sValue)
        {
            m_sName = sName;
            m_sValue = sValue;
            m_bSet = true;
        }
    }

    /// <summary>
    /// The commands pass the strings returned here straight through as replies. They treat a zero
    /// from the two NameToId methods as not found.
    /// </summary>
    public interface IManager
    {
        string LoadCfg(string newFile);
        string GetCfg();
        string SaveCfg();
        string SaveCfg(string newFile);
        string ExitApp();
        string GetStatus();
        string MonitorHub(bool bOn);
        string SetLogPath(string sPath);
        string SetLogSize(string sSize);
        string SetLogPeriod(string sPeriod);
        string GetLogSettings();
        string Flush();
        string ConfigPortLogSuffix(ushort nId,string sSuffix);
        string ConfigPortLogPeriod(ushort nId,string sPeriod);
        string ConfigPortFlags(ushort nId,string sFlags);

        string NewPort(string Name,string Type,string Format);
        string GetPort(string Name);
        string GetPort(ushort nId);
        string MonitorPort(ushort nId);
        string DeletePort(ushort nId);
        string ListSerialPorts();
        string ListFiles();
        string ConfigPortName(ushort nId,string Name);
        string ConfigPortPortId(ushort nId,string PortId);
        string ConfigPortBaud(ushort nId,string Baud);
        string ConfigPortData(ushort nId,string Data);
        string ConfigPortStop(ushort nId,string Stop);
        string ConfigPortParity(ushort nId,string Parity);
        string ConfigPortIpAddress(ushort nId,string IpAddress);
        string ConfigPortSocket(ushort nId,string Socket);
        string ConfigPortUdp(ushort nId,bool Udp);
        string ConfigPortRetry(ushort nId,bool Retry);
        string ConfigPortMaxConnections(ushort nId, ushort nMaxConnections);
        string ConnectPort(ushort nId);
        string DisconnectPort(ushort nId);

        string NewPipe(string Name, ushort nIn, ushort nOut, string sFilter);
        string GetPipe(ushort nId);
        string ConfigPipeName(ushort nId,string Name);
        string ConfigPipeIn(ushort nId,ushort Inport);
        string ConfigPipeOut(ushort nId,ushort Outport);
        string ConfigPipeFilter(ushort nId, string sFilter);
        string DeletePipe(ushort nId);

        string DisablePipe(ushort nId);
        string EnablePipe(ushort nId);

        ushort PortNameToId(string sName);
        ushort PipeNameToId(string sName);

        void UpdatePortConfig(ushort nId, bool bDisconnect);

    }
    public abstract class HubParser_Command
    {
        protected IManager m_Manager;
        protected List<CmdParams> m_ParamList;
        /// <summary>
        /// Set once in the derived constructor from DecodeCmd. True means the text decoded, not
        /// that Execute succeeded.
        /// </summary>
        protected bool m_IsValid;
        Regex m_RegularExpression;

        public HubParser_Command(IManager m)
        {
            m_Manager = m;
        }

        public bool IsValid()
        {
            return m_IsValid;
        }

        protected Regex CommandParser
        {
            get { return m_RegularExpression; }
        }

        /// <summary>
        /// Every command instance builds and compiles its own Regex. IgnorePatternWhitespace
        /// removes unescaped spaces from the pattern, which is why patterns spell a space as [ ].
        /// IgnoreCase makes keywords such as NM, ID and FL match in any case.
        /// </summary>
        public void ConfigureDecoder(string sRegularExpressionDecode)
        {
            m_RegularExpression = new Regex(sRegularExpressionDecode, RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.IgnorePatternWhitespace);
        }

        public abstract string CreateReply();
        public abstract bool DecodeCmd(string sCmd);
        public abstract bool Execute();

        /// <summary>
        /// A linear, case-sensitive search that returns the value of the first entry with an equal
        /// name. It returns "" when nothing matches, so an absent name and an empty value look the
        /// same.
        /// </summary>
        public string GetParamValue(string sName)
        {
            string s = "";
            foreach (CmdParams p in this.m_ParamList)
            {
                if (p.m_sName == sName)
                {
                    s = p.m_sValue;
                    break;
                }
            }
            return s;
        }

        /// <summary>
        /// Returns false both for an absent name and for an entry created with only a name.
        /// </summary>
        protected bool IsParamSet(string sName)
        {
            bool b = false;
            foreach (CmdParams p in this.m_ParamList)
            {
                if (p.m_sName == sName)
                {
                    b = p.m_bSet;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// Unlike the two lookups, this does not stop at the first hit. Every entry with the name
        /// is updated, and the result is true if at least one was.
        /// </summary>
        protected bool SetParam(string sName, string sValue)
        {
            bool b = false;
            foreach (CmdParams p in m_ParamList)
            {
                if (p.m_sName == sName)
                {
                    p.m_sValue = sValue;
                    p.m_bSet = true;
                    b = true;
                }
            }
            return b;
        }
    }
}
