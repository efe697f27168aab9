/*
 * Keeps one shared object that reads device response lines, pulls values out with
 * regular-expression patterns and stores them in public fields. It also keeps the list of query
 * commands that produce those lines. The Init methods register patterns and commands in a fixed
 * order. ParseMsg then tries the patterns in that order: the first one that matches hands its
 * captured parameters to SetParams, which copies them into fields by capture name. Every
 * successful parse raises a static change event. Helper methods turn the stored port, firmware and
 * version numbers into display text or decisions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using PageInterfaces;

namespace SystemPage
{
    public class SystemCfg : PageInterfaces.GenericCfg
    {
        public string m_sIpAddress = "";
        public string m_sIpMask = "";
        public string m_sMacAddress = "";
        public string m_sSerialNumber = "";
        /// <summary>
        /// Stays "Unknown" until a SYS TYPE line has been parsed.
        /// </summary>
        public string m_sType = "Unknown";
        public string m_sFirmware = "";
        public string m_sUart = "";
        public string m_sInterc = "";
        public string m_sPicVersion = "";
        public string m_sPicSn = "";
        public string m_sAppLevel = "";
        public string m_sUserLevel = "";
        /// <summary>
        /// The default "0" lets ConvertOurPort and isOurPortSerial convert the port before any port
        /// line arrives; "0" counts as a serial port.
        /// </summary>
        public string m_sThisPort = "0";
        public bool m_bSound = false;
        /// <summary>
        /// Static, so the transceiver flags are shared at class level rather than held per
        /// instance.
        /// </summary>
        public static bool s_bTcvr1 = false;
        public static bool s_bTcvr2 = false;
        public float m_fHardwareVersion = 0.0f;
        public bool m_bImuOutput = false;
        public int m_nMajor = 0;
        public int m_nMinor = 0;
        public int m_nBuild = 0;
        public int m_nRevision = 0;
        public bool m_bBootLoaderStartUp = false;
        public bool m_bBootLoaderCmdMode = false; 
        

        /// <summary>
        /// Private, so the only way to get an instance is GetCfg.
        /// </summary>
        SystemCfg() {}

        static SystemCfg s_Config;
        
        /// <summary>
        /// This is the class to reference
        /// </summary>
        public static SystemCfg GetCfg()
        {
            // The first call creates and initialises the object; every later call returns that
            // same object.
            if (s_Config == null)
            {
                s_Config = new SystemCfg();
                s_Config.Initialise();
            }
            return s_Config;
        }

        /// <summary>
        /// Static event shared by all subscribers; it is raised from FireListChanged after each
        /// message that matches a pattern.
        /// </summary>
        private static event GenericPage.PropertyChangedHandler s_ListChangedEvent;
        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent += ev;
        }
        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent -= ev;
        }
        public static void FireListChanged()
        {
            // With no subscribers the delegate is null, so it is invoked only when someone has
            // subscribed.
            if (s_ListChangedEvent != null)
            {
                s_ListChangedEvent();
            }
        }
       
        /// <summary>
        /// ParseMsg stops at the first pattern that matches, so the order of these calls sets which
        /// pattern wins when a line could match more than one.
        /// </summary>
        protected override void InitCommandResponses()
        {
            InitPort();
            InitType();
            InitSound();            
            InitSerial();
            InitAppLevel();
            InitImuOutput();
            InitUserLevel();
            InitBootLoaderStartUp();
            InitBootLoaderCmdMode();

        }
        /// <summary>
        /// Both patterns fill the same MyPort parameter. A serial line gives one digit, for example
        /// "UART Port 3" gives "3". A network line can give several, for example "NET TCPIP Port
        /// 5000" gives "5000".
        /// </summary>
        void InitPort()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"UART Port (?<MyPort>[0-9])", @"Identify Command port");
            rx.m_lsParams.Add(new ParseCfgParam("MyPort"));
            m_lsRegEx.Add(rx);
            //looks like this from NetWorker (can be more than one digit)
            rx = new CommandSet(@"NET TCPIP Port (?<MyPort>[0-9]+)", @"Identify Command port");
            rx.m_lsParams.Add(new ParseCfgParam("MyPort"));
            m_lsRegEx.Add(rx);
            //register for sending commands
            m_CmdResponseList.Add("port");
        }
        /// <summary>
        /// The capture takes only capital letters and spaces, so it ends at the first lowercase
        /// letter or digit.
        /// </summary>
        void InitType()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"SYS TYPE (?<Type>[A-Z ]+)", @"collect System type");
            rx.m_lsParams.Add(new ParseCfgParam("Type"));
            m_lsRegEx.Add(rx);
            //register for sending commands
            m_CmdResponseList.Add("sys type");
        }
        void InitAppLevel()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"PIC Application Status: (?<AppLevel>.+)", @"Application Status");
            rx.m_lsParams.Add(new ParseCfgParam("AppLevel"));
            m_lsRegEx.Add(rx);
        }
        /// <summary>
        /// The capture is the rest of the line; SetParams treats only the exact text "allowed" as
        /// true.
        /// </summary>
        void InitImuOutput()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"IMU output (?<ImuOutput>.+)", @"IMU Output allowed or not");
            rx.m_lsParams.Add(new ParseCfgParam("ImuOutput"));
            m_lsRegEx.Add(rx);
        }
        void InitUserLevel()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"PIC User Status: (?<UserLevel>.+)", @"User Status");
            rx.m_lsParams.Add(new ParseCfgParam("UserLevel"));
            m_lsRegEx.Add(rx);
        }

        void InitSerial()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"IMU SN (?<SerialNo>\w+\-\w*)", @"Serial Number");
            rx.m_lsParams.Add(new ParseCfgParam("SerialNo"));
            m_lsRegEx.Add(rx);

            rx = new CommandSet(@"FIRMWARE (?<Firmware>(?<MajorVer>[0-9]+)\.(?<MinorVer>[0-9]+)\.(?<BuildVer>[0-9]+)\.(?<RevisionVer>[0-9]+))", @"Firmware version");
            rx.m_lsParams.Add(new ParseCfgParam("Firmware"));
            rx.m_lsParams.Add(new ParseCfgParam("MajorVer"));
            rx.m_lsParams.Add(new ParseCfgParam("MinorVer"));
            rx.m_lsParams.Add(new ParseCfgParam("BuildVer"));
            rx.m_lsParams.Add(new ParseCfgParam("RevisionVer"));

            m_lsRegEx.Add(rx);

            // The fractional part is optional, so "CPU HARDWARE V1.5" gives "1.5" and "CPU
            // HARDWARE V2" gives "2".
            rx = new CommandSet(@"CPU HARDWARE V(?<HWVer>[0-9]+(\.[0-9]+)?)", @"Hardware Version");
            rx.m_lsParams.Add(new ParseCfgParam("HWVer"));
            m_lsRegEx.Add(rx);

            rx = new CommandSet(@"CPU UART FPGA (?<Uart>[/0-9]+)", @"UART FPGA Version");
            rx.m_lsParams.Add(new ParseCfgParam("Uart"));
            m_lsRegEx.Add(rx);

            rx = new CommandSet(@"CPU Interconnection FPGA (?<InterC>[/0-9]+)", @"Interconnection Version");
            rx.m_lsParams.Add(new ParseCfgParam("InterC"));
            m_lsRegEx.Add(rx);

            rx = new CommandSet(@"PIC VERSION (?<Version>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)", @"Security Version");
            rx.m_lsParams.Add(new ParseCfgParam("Version"));
            m_lsRegEx.Add(rx);

            rx = new CommandSet(@"PIC SN (?<PicSn>[0-9]+)", @"Security Serial Number");
            rx.m_lsParams.Add(new ParseCfgParam("PicSn"));
            m_lsRegEx.Add(rx);


            //register for sending commands
            m_CmdResponseList.Add("eng list");
        }
        void InitTcvr1()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"SYS TCVR1 (?<Tcvr1>[0-1])", @"Transceiver 1 Power");
            rx.m_lsParams.Add(new ParseCfgParam("Tcvr1"));
            m_lsRegEx.Add(rx);
            //register for sending commands
            m_CmdResponseList.Add("sys tcvr1");
        }
        void InitTcvr2()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"SYS TCVR2 (?<Tcvr2>[0-1])", @"Transceiver 2 Power");
            rx.m_lsParams.Add(new ParseCfgParam("Tcvr2"));
            m_lsRegEx.Add(rx);
            //register for sending commands
            m_CmdResponseList.Add("sys tcvr2");
        }
        void InitSound()
        {
            //register for parsing variables
            CommandSet rx = new CommandSet(@"SYS SOUND (?<Sound>[0-1])", @"Sound setting");
            rx.m_lsParams.Add(new ParseCfgParam("Sound"));
            m_lsRegEx.Add(rx);
            //register for sending commands
            m_CmdResponseList.Add("sys sound");
        }
        
        void InitBootLoaderStartUp()
        {
            // The group captures only the fixed banner text. Its value is never read; any match
            // just sets the start-up flag.
            CommandSet rx = new CommandSet(@"(?<BootLoaderStartUp>(Firmware[ ]Loader[ ]Version))", @"BootLoader FW running");
            rx.m_lsParams.Add(new ParseCfgParam("BootLoaderStartUp"));
            m_lsRegEx.Add(rx);
        }

        void InitBootLoaderCmdMode()
        {
            // Matches the prompt in either casing, followed by whatever else is on the line.
            CommandSet rx = new CommandSet(@"(?<BootLoaderCmdMode>((?:LodeStar|Lodestar):/>).*)", @"In BootLoader Command Mode");
            rx.m_lsParams.Add(new ParseCfgParam("BootLoaderCmdMode"));
            m_lsRegEx.Add(rx);
        }
        /// <summary>
        /// Returns true when some pattern matches the message, even if ParseCmds rejects every
        /// match and no field changes.
        /// </summary>
        public override bool ParseMsg(string sMsg)
        {
            bool bRet = false;
            // Both boot-loader flags are cleared on every call, so afterwards they describe only
            // the current message.
            m_bBootLoaderStartUp = false;
            m_bBootLoaderCmdMode = false;
            foreach (CommandSet rx in m_lsRegEx)
            {
                // Only the first matching pattern is used, but every match of it within the
                // message is passed to ParseCmds and SetParams.
                if (rx.m_RegEx.IsMatch(sMsg))
                {
                    //set parameters if there is a match
                    foreach (Match match in rx.m_RegEx.Matches(sMsg))
                    {
                        if (rx.ParseCmds(match))
                        {
                            SetParams(rx);
                        }
                    }
                    bRet = true;
                    // Records which pattern handled the message.
                    m_sDescription = rx.ToString();
                    break;
                }
            }

            if (bRet)
            {
                FireListChanged();
            }
            return bRet;
        }

        /// <summary>
        /// Copies each parameter of the command set into the field chosen by its capture name. A
        /// name with no case is ignored.
        /// </summary>
        void SetParams(CommandSet cs)
        {
            foreach (ParseCfgParam p in cs.m_lsParams)
            {
                switch (p.m_sName)
                {
                    case "MyPort":
                        m_sThisPort = p.sValue;
                        break;
                    case "Address":
                        m_sIpAddress = p.sValue;
                        break;
                    case "Mask":
                        m_sIpMask = p.sValue;
                        break;
                    case "Mac":
                        m_sMacAddress = p.sValue;
                        break;
                    case "Sound":
                        // Only "1" gives true; the pattern allows just 0 or 1.
                        m_bSound = (p.sValue == "1") ? true : false;
                        break;
                    case "Tcvr1":
                        s_bTcvr1 = (p.sValue == "1") ? true : false;
                        break;
                    case "Tcvr2":
                        s_bTcvr2 = (p.sValue == "1") ? true : false;
                        break;
                    case "SerialNo":
                        m_sSerialNumber = p.sValue;
                        break;
                    case "Type":
                        m_sType = p.sValue;
                        break;
                    case "Firmware":
                        m_sFirmware = p.sValue;
                        break;
                    case "HWVer":
                        // A hardware version that does not parse falls back to 0.0. The invariant
                        // culture is used, so the dot is always read as the decimal separator.
                        if (!float.TryParse(p.sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out m_fHardwareVersion))
                            m_fHardwareVersion = 0.0f;
                        break;
                    case "Uart":
                        m_sUart = p.sValue;
                        break;
                    case "InterC":
                        m_sInterc = p.sValue;
                        break;
                    case "Version":
                        m_sPicVersion = p.sValue;
                        break;
                    case "PicSn":
                        m_sPicSn = p.sValue;
                        break;
                    case "AppLevel":
                        m_sAppLevel = p.sValue;
                        break;
                    case "ImuOutput":
                        // Needs an exact match, so any extra trailing text, such as a carriage
                        // return, gives false.
                        m_bImuOutput = (p.sValue == "allowed") ? true : false;
                        break;
                    case "UserLevel":
                        m_sUserLevel = p.sValue;
                        break;
                    case "MajorVer":
                        // The captures are digits only, so the conversion succeeds unless the
                        // digit string is beyond int range, in which case Convert.ToInt32 throws.
                        m_nMajor = Convert.ToInt32(p.sValue);
                        break;
                    case "MinorVer":
                        m_nMinor = Convert.ToInt32(p.sValue);
                        break;
                    case "BuildVer":
                        m_nBuild = Convert.ToInt32(p.sValue);
                        break;
                    case "RevisionVer":
                        m_nRevision = Convert.ToInt32(p.sValue);
                        break;
                    // The flag is set only when the pattern matches; ParseMsg clears it before
                    // each parse.
                    case "BootLoaderStartUp":
                        m_bBootLoaderStartUp = true;
                        break;
                    case "BootLoaderCmdMode":
                        m_bBootLoaderCmdMode = true;
                        break;
                }
            }
        }      
        /// <summary>
        /// Ports below 5 are returned as they are, and larger numbers get " net tcp" added. For
        /// example "2" gives "2" and "5000" gives "5000 net tcp".
        /// </summary>
        public string ConvertOurPort()
        {
            string sRet = "";
            int port = Convert.ToInt32(m_sThisPort);
            if(port < 5)
            {
                sRet = m_sThisPort;
            }
            else
            {
                sRet = string.Format("{0} net tcp", m_sThisPort);
            }
            return sRet;
        }

        /// <summary>
        /// Uses the same threshold as ConvertOurPort: below 5 is serial, anything else is network.
        /// </summary>
        public bool isOurPortSerial()
        {
            int port = Convert.ToInt32(m_sThisPort);
            bool ans = false;
            if(port < 5)
            {
                ans = true;
            }
            return ans;
        }
        public string ConvertFirmware()
        {
            string sFw = "";
            // A plain substring test, checked before the 2.01 case.
            if (m_sFirmware.Contains("2.00"))
            {
                sFw = "Optimised USBL";
            }
            else if (m_sFirmware.Contains("2.01"))
            {
                sFw = "DP TELDETRA";
            }
            // Split always returns at least one element, so the last-element index is valid even
            // for an empty string.
            string[] words = m_sFirmware.Split('.');
            return string.Format("{0} ({1})", sFw, words[words.Length - 1]);
        }
        public bool IsFirmwareCompatible()
        {
            bool bRet = false;
            if (this.m_nMajor >= 2)
            {
                bRet = true;
            }
            else if (this.m_nMinor >=3 && this.m_nRevision >= 692)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Returns the list object itself, so changes a caller makes to it change this object's
        /// list.
        /// </summary>
        internal List<string> GetCommandList()
        {
            return m_CmdResponseList;
        }
    }
}
