/*
 * Singleton parser for the hub's port listing lines and transceiver power lines, built once by the
 * static constructor. It registers two CommandSets: one for a serial port line with its baud,
 * framing and TCP data and control ports, and one for a TCVR power status line. SetParams copies
 * every captured group into the matching public string field and then calls Notify, so the handler
 * sees the fields right after each matched line. Because the one instance is reused, fields from
 * earlier lines stay until they are overwritten, and m_bPowerAvaialble tells the handler which
 * kind of line was just parsed.
 */
using System;

using PageInterfaces;

namespace NshApi
{
    public class NshCmdPort : NshBaseCmd
    {
        private static NshCmdPort s_Command;

        /// <summary>
        /// Set only by a PowerStatus group. The controller's handler reads it to choose a power
        /// update over a port update, and then resets it.
        /// </summary>
        public bool m_bPowerAvaialble = false;

        public string m_sType = "";
        public string m_sPort = "";
        public string m_sBaud = "";
        public string m_sData = "";
        public string m_sParity = "";
        public string m_sStop = "";
      
        public string m_sDataPort = "";
        public string m_sCtrlPort = "";
      
        public string m_sPower = "off";
        public string m_sTcvrPort = "";

        private NshCmdPort()
            : base()
        {
            m_sName = "Port";
        }
        /// <summary>
        /// The static constructor creates and initialises the only instance, so getCommand returns
        /// a parser whose CommandSets are already registered.
        /// </summary>
        static NshCmdPort() { s_Command = new NshCmdPort(); s_Command.Initialise(); }
        public static NshCmdPort getCommand() { return s_Command; }

        #region Overrides
        protected override void InitCommandResponses()
        {
            InitPort();
            InitPower();
        }
        #endregion Overrides

        #region Port

        /// <summary>
        /// Inits the port parser
        /// </summary>
        private void InitPort()
        {
            // A line such as "serial port 3A ascii 9600,8,n,1 tcp server data 4002 control 4003"
            // yields Port 3A, Type ascii, Baud 9600, Data 8, Parity n, Stop 1, DataPort 4002 and
            // CtrlPort 4003; Type accepts lower-case letters only.
            CommandSet cs_r = 
                new CommandSet("serial port (?<Port>[0-9AB]+)[ ]+(?<Type>[a-z]+)[ ]+(?<Baud>[0-9]+),(?<Data>[78]),(?<Parity>[noe]),(?<Stop>[12])[ ]+tcp server data (?<DataPort>[0-9]+)[ ]+control (?<CtrlPort>[0-9]+)", "Port Response");
            cs_r.m_lsParams.Add(new ParseCfgParam("Port"));
            cs_r.m_lsParams.Add(new ParseCfgParam("Type"));
            cs_r.m_lsParams.Add(new ParseCfgParam("Baud"));
            cs_r.m_lsParams.Add(new ParseCfgParam("Data"));
            cs_r.m_lsParams.Add(new ParseCfgParam("Parity"));
            cs_r.m_lsParams.Add(new ParseCfgParam("Stop"));
            cs_r.m_lsParams.Add(new ParseCfgParam("DataPort"));
            cs_r.m_lsParams.Add(new ParseCfgParam("CtrlPort"));
            m_lsRegEx.Add(cs_r);
        }
        
        private void InitPower()
        {
            // For "TCVR4: on" this captures TCVRPort 4 and PowerStatus on. The port number is a
            // single digit, and the status may be empty.
            CommandSet cs_r =
                new CommandSet("TCVR(?<TCVRPort>[0-9]):[ ]*(?<PowerStatus>[a-z0-9A-Z]*)", "Power Response");
            cs_r.m_lsParams.Add(new ParseCfgParam("TCVRPort"));
            cs_r.m_lsParams.Add(new ParseCfgParam("PowerStatus"));
            m_lsRegEx.Add(cs_r);
        }
  

        protected override string PrepareCommand()
        {
            string sMsg = "port";
            m_bTimedout = false;
            return sMsg;
        }

        protected override bool SetParams(CommandSet ps)
        {
            foreach (ParseCfgParam pp in ps.m_lsParams)
            {
                switch (pp.m_sName)
                {
                    case "Port": this.m_sPort = pp.sValue; break;
                    case "Type": this.m_sType = pp.sValue; break;
                    case "Baud": this.m_sBaud = pp.sValue; break;
                    case "Data": this.m_sData = pp.sValue; break;
                    case "Parity":
                        // ToUpper makes the comparison case-insensitive, and any unrecognised
                        // value becomes None.
                        switch (pp.sValue.ToUpper())
                        {
                            case "E":
                            case "EVEN":
                                this.m_sParity = "Even";
                                break;
                            case "O":
                            case "ODD":
                                this.m_sParity = "Odd";
                                break;
                            default:
                                this.m_sParity = "None";
                                break;
                        }
                        break;
                    case "Stop": this.m_sStop = pp.sValue; break;


                    case "DataPort": this.m_sDataPort = pp.sValue; break;
                    case "CtrlPort": this.m_sCtrlPort = pp.sValue; break;

                    case "TCVRPort":this.m_sTcvrPort = pp.sValue; break;

                    // Marks this parse as a power line; the port fields keep whatever the last
                    // port line set.
                    case "PowerStatus": 
                        m_sPower = pp.sValue; 
                        this.m_bPowerAvaialble = true;
                        break;
                }
            }
            // Runs once per match, so a line with several matches triggers the handler for each
            // one.
            this.Notify();

            // Always reports success, so ParseMsg stops at this command once any match has parsed.
            return true;
        }
        #endregion Port
    }
}
