/*
 * Runs the system page: it shows the device configuration from SystemCfg and drives connection,
 * reset, shutdown, licence, firmware and configuration-file actions over the shared port in
 * GenericPage.s_Port. Configuration updates reach the page through SystemCfg's list-changed event
 * into refreshDisplay, and connection status arrives through ConnectionHandler, which turns the
 * action buttons on or off. Lines from a file, or restored after a download, are queued by
 * AddCommand and sent one at a time by a 200 ms timer. The timer waits for an ok or not ok reply,
 * resends once, and lists the rejected commands at the end. Before sending, each line is matched
 * against the pattern table built by InitialiseLoadRegex. Lines that change this link's port
 * settings, multiplexing, address or factory state are sent by SetParams, which then reopens the
 * connection through one of the static ResetPortConfig overloads.
 */
using PageInterfaces;
using Ixmebex.Communication;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using System.Threading;
using FeedPages;
using RegistryEntries;

namespace SystemPage
{
    public partial class ucSystem : UserControl, IWrappedPage
    {
        #region Connection Members

        /// <summary>
        /// Receives the number of commands still waiting in m_cmdQueue. QueueHandler uses it to
        /// drive the progress form and closes the form when the count falls below 1.
        /// </summary>
        private delegate void ProgressBarDelegate(int nLen);
        #endregion

        #region Members
        /// <summary>
        /// Set only by Initialise, and only when a port exists. refreshDisplay, Apply, IsApplyValid
        /// and the button handlers read it, so they need Initialise to have run with a port first.
        /// </summary>
        SystemCfg m_SystemCfg;
        /// <summary>
        /// Ordered table of command patterns tried by SendCommand. The first set whose match
        /// CommandSet.ParseCmds accepts, and whose SetParams returns true, decides how a queued
        /// line is handled.
        /// </summary>
        System.Collections.Generic.List<CommandSet> m_lsRegEx = null;
        /// <summary>
        /// Created in the Load handler when a port exists, or on the first Launch click. It is
        /// reused afterwards rather than rebuilt.
        /// </summary>
        fmDynamicDisplay m_DynDisplay;
        /// <summary>
        /// Non-null only while a configuration capture is running; during that time
        /// LogCommandsResponseToFile is subscribed to command responses and writes to it.
        /// </summary>
        System.IO.TextWriter m_tw;
        /// <summary>
        /// Counts timer ticks spent waiting for the reply to m_sLastcommandSend. At 25 ticks of 200
        /// ms, about 5 seconds, the command is either resent once or given up.
        /// </summary>
        private ushort m_nWaitForCommandResponse = 0;
        /// <summary>
        /// True after the single resend of the last command, so the next 25-tick wait ends by
        /// listing it as not accepted instead of resending again.
        /// </summary>
        private bool m_bTrySendingLastCmd = false;
        /// <summary>
        /// Paces the command queue at 200 ms. It is stopped at the start of each tick and restarted
        /// at the end, so ticks never overlap.
        /// </summary>
        protected System.Timers.Timer m_tmCmd;
        /// <summary>
        /// Holds QueueHandler only during a queue run, from the first InitTimer of the run to the
        /// tick that finds the queue empty.
        /// </summary>
        private ProgressBarDelegate m_QueueStateEvent;
        /// <summary>
        /// The progress form for the current queue run. It is created on demand by QueueHandler and
        /// dropped when the count reaches 0 or the form has been disposed.
        /// </summary>
        private QueueProgressBarForm.fmProgress m_fmProgress;
        #endregion

        public ucSystem()
        {
            // Only the controls are built here. Binding to the port and configuration waits for
            // Initialise, which the Load handler calls, so the control can be created without a
            // port.
            InitializeComponent();
        }

        //Accessors
        private ILodestar Port
        {
            get
            {
                // The shared static port is read on every access rather than cached, so a port
                // swapped by btnConnect_Click or a ResetPortConfig overload is seen at once.
                return PageInterfaces.GenericPage.s_Port;
            }
        }

        //Methods
        public void Initialise()
        {
            // Skipped in the designer and when no port exists. On a first call in either case,
            // m_SystemCfg and the pattern table stay null.
            if (!this.DesignMode)
            {
                if (Port != null)
                {
                    m_SystemCfg = SystemCfg.GetCfg();
                    tbConnect.Text= Port.ToString();
                    // The pattern table is rebuilt on every call, so each Initialise starts from
                    // the same ordered set.
                    InitialiseLoadRegex();
                    //Subscribe to model changes
                    SystemCfg.SubscribeToListChanged(new GenericPage.PropertyChangedHandler(refreshDisplay));
                }
            }
        }

        /// <summary>
        /// Initialise all the Parsing of Labcomms types
        /// </summary>
        private void InitialiseLoadRegex()
        {
            // An existing list is cleared rather than replaced, so repeated Initialise calls never
            // add the patterns twice.
            if (m_lsRegEx != null)
            {
                m_lsRegEx.Clear();
            }
            else
            {
                m_lsRegEx = new System.Collections.Generic.List<CommandSet>(10);
            }
           
            // Registration order is the order SendCommand tries the sets: both multiplex forms,
            // the full serial line, the network address, the factory load, then the bare baud
            // change.
            InitMultiplex();   
            InitSerialResp();
            InitNet();
            InitSysLoadFactory();
            InitBaudResp();
        }
        private void InitNet()
        {
            // Matches SYS NET followed by a dotted four-number address and an optional second one.
            // Only IpAddress is copied out as a parameter, so the second address only widens what
            // the pattern accepts.
            CommandSet res = new CommandSet(@"SYS NET (?<IpAddress>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]*" + //mandatory IP address field
                                @"(?<SubNet>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)?", "Network settings"); //optional subnet address 
            res.m_lsParams.Add(new ParseCfgParam("IpAddress"));
            m_lsRegEx.Add(res);
        }

        private void InitSerialResp()
        {
            // For example, "OP 2 SER 19200 8 E 1" yields PortNo 2, Baud 19200, Data 8, Parity E
            // and Stop 1. The port is one digit, data bits are 7 or 8, parity is N, O or E, and
            // stop bits are 1 or 2.
            CommandSet res = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]{1})[ ]*SER[ ]*(?<Baud>[0-9]+)[ ]*(?<Data>[78])[ ]*(?<Parity>[NOE])[ ]*(?<Stop>[12])",
                "Output message serial settings");
            res.m_lsParams.Add(new ParseCfgParam("PortNo"));
            res.m_lsParams.Add(new ParseCfgParam("Baud"));
            res.m_lsParams.Add(new ParseCfgParam("Data"));
            res.m_lsParams.Add(new ParseCfgParam("Parity"));
            res.m_lsParams.Add(new ParseCfgParam("Stop"));
            m_lsRegEx.Add(res);
        }
        private void InitStopResp()
        {
            CommandSet res = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]{1})[ ]*STOP[ ]*(?<Stop>[12])",
               "Output message serial settings");
            res.m_lsParams.Add(new ParseCfgParam("PortNo"));
            res.m_lsParams.Add(new ParseCfgParam("Stop"));
            m_lsRegEx.Add(res);
        }
        private void InitParityResp()
        {
            CommandSet res = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]{1})[ ]*PAR[ ]*(?<Parity>[NOE])",
               "Output message serial settings");
            res.m_lsParams.Add(new ParseCfgParam("PortNo"));
            res.m_lsParams.Add(new ParseCfgParam("Parity"));
            m_lsRegEx.Add(res);
        }
        private void InitBaudResp()
        {
            // For example, "OP 0 BAUD 115200" gives PortNo 0 and Baud 115200. SetParams then
            // passes empty data, parity and stop strings, so ResetPortConfig keeps the current
            // values for those.
            CommandSet res = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]{1})[ ]*BAUD[ ]*(?<Baud>[0-9]+)", 
                "Output message serial settings");
            res.m_lsParams.Add(new ParseCfgParam("PortNo"));
            res.m_lsParams.Add(new ParseCfgParam("Baud"));
            m_lsRegEx.Add(res);
        }

        private void InitDataResp()
        {
            CommandSet res = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]{1})[ ]*DATA[ ]*(?<Data>[78])", 
               "Output message serial settings");
            res.m_lsParams.Add(new ParseCfgParam("PortNo"));
            res.m_lsParams.Add(new ParseCfgParam("Data"));
            m_lsRegEx.Add(res);
        }

        private void InitSysLoadFactory()
        {
            // The whole phrase SYS LOAD FACTORY is captured as LoadFactory. SetParams only checks
            // that this parameter is present, not its text.
            CommandSet res = new CommandSet(@"(?<LoadFactory>(SYS[ ]LOAD[ ]FACTORY))", 
                "Sys Load Factory");
            res.m_lsParams.Add(new ParseCfgParam("LoadFactory"));
            m_lsRegEx.Add(res);
        }

        private void InitMultiplex()
        {
            // Network-port form; for example, "OP 5 NET TCP MULTIPLEX 1" gives PortNo 5 and
            // Multiplex 1. An optional dotted address between the protocol and MULTIPLEX is
            // captured as UdpIp but is not copied out. Single spaces are required here, unlike the
            // [ ]* gaps in the other patterns.
            CommandSet res = new CommandSet(@"OP (?<PortNo>[0-9]+) " +
                @"NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?" +
                @"MULTIPLEX (?<Multiplex>[0-1]+)", 
                "Network Port settings");
            res.m_lsParams.Add(new ParseCfgParam("PortNo"));
            res.m_lsParams.Add(new ParseCfgParam("Multiplex"));
            m_lsRegEx.Add(res);

            // Short form such as "OP 0 MULTIPLEX 0", with a one-digit port and a single 1 or 0.
            res = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]{1})[ ]*MULTIPLEX[ ]*(?<Multiplex>(1|0))", 
                "Output message settings");
            res.m_lsParams.Add(new ParseCfgParam("PortNo"));
            res.m_lsParams.Add(new ParseCfgParam("Multiplex"));
            m_lsRegEx.Add(res);
        }
      
        #region NewPortEvent
        /// <summary>
        ///  Subscribe to new port event
        /// </summary>
        /// <param name="ev"></param>
        public static void SubscribeToNewPort(GenericPage.PropertyChangedHandler ev)
        {
            // The event is static, so every ucSystem instance and the static ResetPortConfig
            // overloads share one list of new-port listeners.
            s_evNewPort += ev;
        }
        /// <summary>
        ///  Unsubscribe to new port event
        /// </summary>
        /// <param name="ev"></param>
        public static void UnsubscribeToNewPort(GenericPage.PropertyChangedHandler ev)
        {
            s_evNewPort -= ev;
        }
        /// <summary>
        /// Fire the static event of a new port
        /// </summary>
        static void FireNewPortEv()
        {
            // Guards the no-subscriber case; invoking a null delegate would throw.
            if (s_evNewPort != null)
            {
                s_evNewPort();
            }
        }
        /// <summary>
        /// Property changed event
        /// </summary>
        static event GenericPage.PropertyChangedHandler s_evNewPort = null;
        #endregion

        /// <summary>
        /// Refresh Label
        /// </summary>  
        private void refreshDisplay()
        {
            // SystemCfg's change event can arrive off the UI thread. Invoke runs this method on
            // the control's thread and blocks the caller until it finishes, and the early return
            // keeps the caller's thread away from the controls.
            if (this.InvokeRequired)
            {
                //window is not on this thread so execute it on the correct one
                this.Invoke(new GenericPage.PropertyChangedHandler(refreshDisplay));
                return;
            }

            tbType.Text = m_SystemCfg.m_sType;
            cbSound.Checked = m_SystemCfg.m_bSound;
            // The sound box can be edited only for the SURFACE housing type. ConnectionHandler
            // sets Enabled from connection state alone, so whichever of the two runs last decides.
            cbSound.Enabled = tbType.Text == "SURFACE";
            tbSerial.Text = m_SystemCfg.m_sSerialNumber;
            // A hardware version of exactly 0.0 is shown as Unknown. Any other value goes through
            // float ToString under the current culture; for example, 2.5 shows as 2.5.
            if(m_SystemCfg.m_fHardwareVersion == 0.0f)
            {
                tbHardwareVersion.Text = "Unknown";
            }
            else
            {
                tbHardwareVersion.Text = m_SystemCfg.m_fHardwareVersion.ToString();
            }
            tbFirmware.Text = m_SystemCfg.m_sFirmware;
            tbUart.Text = m_SystemCfg.m_sUart;
            tbInterC.Text = m_SystemCfg.m_sInterc;
            tbPicSN.Text = m_SystemCfg.m_sPicSn;
            tbAppLevel.Text = m_SystemCfg.m_sAppLevel;
            m_cbImuOutput.Checked = m_SystemCfg.m_bImuOutput;
            tbUserLevel.Text = m_SystemCfg.m_sUserLevel;
            RefreshLSLabel();
            tbConnect.Text = GenericPage.s_Port.ToString();
            // The port is told the bootloader command mode on every refresh, so its sending
            // follows the latest state reported through SystemCfg.
            Port.SetBootLoaderCommandmode(m_SystemCfg.m_bBootLoaderCmdMode);
            // m_bUNLKSend is set by SendUNLK. The first refresh that then sees bootloader start-up
            // sends the entry sequence and an empty command, then clears the flag, so this happens
            // once per SendUNLK.
            if (m_SystemCfg.m_bBootLoaderStartUp && m_bUNLKSend) //send UNLK when Hub is in Bootloader mode when HubConfigUI is closed
            {
                Port.SendBootLoaderCommandEntrySeq(true);//Using combination of Control and C sequence
                Port.SendCmdNow("");//Sending Enter to switch on Bootloader command line
                m_bUNLKSend = false;
            }

        }

        private void RefreshLSLabel()
        {
            // The label is updated only while connected. Otherwise it keeps its last text and
            // visibility; btnConnect_Click and btnDisconnect_Click hide it.
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                lblLsPortInfo.Visible = true;
                // m_sThisPort is the device port this link is attached to. A null string converts
                // to 0, and non-numeric text throws FormatException. For example, 7 falls to the
                // default case and the label ends in Ethernet (7) Port.
                int nPort = Convert.ToInt32(m_SystemCfg.m_sThisPort);
                string sInfo = "";
                switch (nPort)
                {
                    case 0:
                        sInfo = "Console";
                        break;
                    case 1:
                        sInfo = "C1";
                        break;
                    case 2:
                        sInfo = "C2";
                        break;
                    case 3:
                        sInfo = "T1";
                        break;
                    case 4:
                        sInfo = "T2";
                        break;
                    default:
                        sInfo = string.Format("Ethernet ({0})", nPort);
                        break;
                }

                lblLsPortInfo.Text = string.Format(@"Connected to Lodestar {0} Port", sInfo);
            }
        }

        private void btnShutDown_Click(object sender, EventArgs e)
        {
            // In bootloader command mode the shutdown command is sent three times, otherwise once,
            // and CloseWhenEmpty is called after the sends.
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                if (Port != null)
                {
                    if (m_SystemCfg.m_bBootLoaderCmdMode)
                    {
                        Port.SendCmd("sys shutdown 1");
                        Port.SendCmd("sys shutdown 1");
                        Port.SendCmd("sys shutdown 1");
                    }
                    else
                    {
                        Port.SendCmd("sys shutdown 1");
                    }
                    Port.CloseWhenEmpty();
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void ucSystem_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Initialise runs first so that m_SystemCfg and the pattern table exist before
                // ConnectionHandler can enable the buttons that use them. The display window is
                // created here without being shown; btnLaunch_Click shows it.
                Initialise();
                if (m_DynDisplay == null && Port != null)
                {
                    m_DynDisplay = new fmDynamicDisplay();
                }
                // NewPortEv is subscribed for later port swaps and also called once now, to attach
                // ConnectionHandler to the port that is current.
                ucSystem.SubscribeToNewPort(new GenericPage.PropertyChangedHandler(NewPortEv));
                // and to the port that is current now
                NewPortEv();
            }
        }
        public void Apply()
        {
            // The sound box is the only pending edit on this page. It is sent only when it differs
            // from the configuration value.
            if(cbSound.Checked != m_SystemCfg.m_bSound)
            {
               SendSound(cbSound.Checked);
            }
        }

        /// <summary>
        /// Sends the page's commands (port, sys type, sys sound, eng list); the replies refresh the
        /// page through SystemCfg.
        /// </summary>
        public void Reset()
        {
            if (Port != null)
            {
                SystemCfg.GetCfg().SendCommands(Port.SendCmd);
            }
        }

        public void CancelChanges()
        {
            // Redrawing from m_SystemCfg discards any unsent change to the sound box.
            refreshDisplay();
        }

        public bool IsApplyValid()
        {
            // Uses the same condition as Apply, so Apply is offered exactly when it would send
            // something.
            return (cbSound.Checked != m_SystemCfg.m_bSound);
        }

        public bool IsResetValid()
        {
            //Reset Always should be valid as at least a refresh can always be performed.
            return true;
        }

        public bool ShowSidePage()
        {
            return false;
        }

        //These button should not be of the responsibility of the current configuration
        /// <summary>
        /// Send the new sound state
        /// 
        /// </summary>
        /// <param name="bEnable"></param>
        private void SendSound(bool bEnable)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                if (Port != null)
                {
                    // For example, checked sends "sys sound 1" and unchecked sends "sys sound 0".
                    Port.SendCmd(string.Format("sys sound {0}", bEnable ? "1" : "0"));
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void btnSoftReset_Click(object sender, EventArgs e)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                if (Port != null)
                {
                    // Only the gc rst command is sent and the connection stays open, unlike the
                    // full reset.
                    Port.SendCmd("gc rst");
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void btnFullReset_Click(object sender, EventArgs e)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                if (Port != null)
                {
                    // Order matters here. The reset is sent and CloseWhenEmpty is called, then the
                    // modal restarting form blocks until it is closed. Only after that is the port
                    // reopened and Reset run to resend the page's commands, whose replies refill
                    // the display.
                    Port.SendCmd("sys rst");
                    Port.CloseWhenEmpty();
                    
                    fmRestarting fmRestart = new fmRestarting();
                    fmRestart.ShowDialog();

                    Port.Connect();
                    Reset();
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                if (Port != null)
                {
                    // The key text is sent exactly as typed after "pic write 0". eng list, one of
                    // the commands Reset sends, follows so that its reply refreshes the page.
                    Port.SendCmd(string.Format("pic write 0 {0}", tbLicenceKey.Text));
                    Port.SendCmd("eng list");
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The local variable named Port hides the Port property in this method. It is the port
            // dialog, given the current configuration and the live port.
            fmPortConfig Port = new fmPortConfig();

            Port.m_PortCfg = FeedPages.LodestarPort.s_Config;
            Port.m_CurrentPort = PageInterfaces.GenericPage.s_Port;
            DialogResult res = Port.ShowDialog();
            // OK means a new configuration was chosen. The old port is disconnected, the static
            // configuration replaced and the connection reset, then listeners hear of the new
            // port. Connect runs last, so NewPortEv has reattached ConnectionHandler before the
            // status changes.
            if (res == DialogResult.OK) //from okOnlyClick
            {
                Port.m_CurrentPort = null;
                PageInterfaces.GenericPage.s_Port.Disconnect();
                FeedPages.LodestarPort.s_Config = Port.m_NewPortCfg;
                PageInterfaces.GenericPage.s_Port.ResetConnection();
                tbConnect.Text = PageInterfaces.GenericPage.s_Port.ToString();
                lblLsPortInfo.Visible = false;

                FireNewPortEv();
                PageInterfaces.GenericPage.s_Port.Connect();
            }
            else if (Port.m_bOkClicked)
            {
                // Without a new configuration but with the dialog's own OK pressed, the same
                // configuration is reconnected, disconnecting first only if it is still connected.
                if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
                {
                    PageInterfaces.GenericPage.s_Port.Disconnect();
                }
                FireNewPortEv();
                PageInterfaces.GenericPage.s_Port.Connect();
            }
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                // While connected, echo is turned back on for the device port this link uses
                // (ConvertOurPort supplies its number) with an immediate send, and SetForceEscape
                // is set before disconnecting.
                SystemCfg cfg = SystemCfg.GetCfg();
                if (cfg != null)
                {
                    PageInterfaces.GenericPage.s_Port.SendCmdNow(string.Format("op {0} echo 1",
                        cfg.ConvertOurPort()));
                }
                PageInterfaces.GenericPage.s_Port.SetForceEscape(true);
            }
            // Disconnect runs whether or not the link was connected. The port label is hidden here
            // because RefreshLSLabel only changes it while connected.
            PageInterfaces.GenericPage.s_Port.Disconnect();
            lblLsPortInfo.Visible = false;
        }

        static bool m_bSendTabCmds = true;
        /// <summary>
        /// Keeps the Nsh bit of the current configuration and only toggles between ASCII
        /// and LsStuff.
        /// </summary>
        public static void ResetPortConfig(bool bMultiplex)
        {
            HubComms.StreamFormat nFormatFlags;
            // For example, a current format of ASCII|Nsh with bMultiplex true becomes LsStuff|Nsh,
            // and with false it stays ASCII|Nsh. Only the multiplexed case forces an escape and
            // waits 10 ms before the change.
            if (bMultiplex)
            {
                PageInterfaces.GenericPage.s_Port.SetForceEscape(true); //to allow a flush
                Thread.Sleep(10);
                nFormatFlags = HubComms.StreamFormat.LsStuff;
                if (LodestarPort.s_Config.IsType(HubComms.StreamFormat.Nsh))
                { nFormatFlags |= HubComms.StreamFormat.Nsh; }
            }
            else
            {
                nFormatFlags = HubComms.StreamFormat.ASCII;
                if (LodestarPort.s_Config.IsType(HubComms.StreamFormat.Nsh))
                { nFormatFlags |= HubComms.StreamFormat.Nsh; }
            }

            //Send formatting change request...
            LodestarPort.s_Config.SetFormat(nFormatFlags);
        }

        public static void ResetPortConfig(string sBaud, string sParity, string sStopBits, string sDataBits)
        {
            // Callers pass empty strings for values that do not change, and each branch below uses
            // only the non-empty ones. The escape and 1.5 s wait run on the calling thread before
            // anything is reconfigured, so the UI is blocked meanwhile.
            Cursor.Current = Cursors.WaitCursor;
            PageInterfaces.GenericPage.s_Port.SetForceEscape(true); //to allow a flush
            Thread.Sleep(1500);

            NshApi.NshController nshControl;
            // Non-null only when the current configuration is a serial one. The ASCII/LsStuff
            // branch below uses it to choose between rebuilding the link and asking the user.
            HubComms.ISerialConfig serial = LodestarPort.s_Config as HubComms.ISerialConfig;
            // For an Nsh link the settings go to the port through the NSH controller, one
            // "port ..." command per non-empty value, followed by "flash" and "port".
            if (LodestarPort.s_Config.IsType(HubComms.StreamFormat.Nsh)) //connect through NSH API
            {
                nshControl = NshApi.NshController.getController();
                // The connected and not-connected branches write the same sequence. The second one
                // first connects the controller to the current configuration's IP address and
                // waits 1.5 s.
                if (nshControl.isConnected)
                {
                    FeedPages.LodestarPortCfg lodestarConn = LodestarPort.s_Config as FeedPages.LodestarPortCfg;
                    if (lodestarConn != null)
                    {
                        // The controller maps this link's data socket number to its own port name;
                        // with no name, nothing is written. For example, sBaud 19200 with the rest
                        // empty writes only the baud line, then flash and port.
                        string sPortName = nshControl.GetPortNameFromDataPort(lodestarConn.GetSocketId().ToString());
                        if (!string.IsNullOrEmpty(sPortName))
                        {
                            if (!string.IsNullOrEmpty(sBaud))
                            {
                                nshControl.Write(string.Format("port {0} baud {1}", sPortName, sBaud));
                                Thread.Sleep(10);
                            }
                            if (!string.IsNullOrEmpty(sDataBits))
                            {
                                nshControl.Write(string.Format("port {0} bits {1}", sPortName, sDataBits));
                                Thread.Sleep(10);
                            }
                            if (!string.IsNullOrEmpty(sParity))
                            {
                                nshControl.Write(string.Format("port {0} parity {1}", sPortName, sParity));
                                Thread.Sleep(10);
                            }
                            if (!string.IsNullOrEmpty(sStopBits))
                            {
                                nshControl.Write(string.Format("port {0} stop {1}", sPortName, sStopBits));
                                Thread.Sleep(10);
                            }
                            nshControl.Write(string.Format("flash"));
                            nshControl.Write(string.Format("port"));
                            Thread.Sleep(0);
                        }
                    }
                }
                else
                {
                    // Not yet connected: the controller is connected to the address of the current
                    // configuration, with 1.5 s allowed before writing.
                    FeedPages.LodestarPortCfg nshConn = LodestarPort.s_Config as FeedPages.LodestarPortCfg;
                    nshControl.Connect(nshConn.GetIpAddress().ToString());
                    Thread.Sleep(1500);

                    FeedPages.LodestarPortCfg lodestarConn = LodestarPort.s_Config as FeedPages.LodestarPortCfg;
                    if (lodestarConn != null)
                    {
                        string sPortName = nshControl.GetPortNameFromDataPort(lodestarConn.GetSocketId().ToString());
                        if (!string.IsNullOrEmpty(sPortName))
                        {
                            if (!string.IsNullOrEmpty(sBaud))
                            {
                                nshControl.Write(string.Format("port {0} baud {1}", sPortName, sBaud));
                                Thread.Sleep(10);
                            }
                            if (!string.IsNullOrEmpty(sDataBits))
                            {
                                nshControl.Write(string.Format("port {0} bits {1}", sPortName, sDataBits));
                                Thread.Sleep(10);
                            }
                            if (!string.IsNullOrEmpty(sParity))
                            {
                                nshControl.Write(string.Format("port {0} parity {1}", sPortName, sParity));
                                Thread.Sleep(10);
                            }
                            if (!string.IsNullOrEmpty(sStopBits))
                            {
                                nshControl.Write(string.Format("port {0} stop {1}", sPortName, sStopBits));
                                Thread.Sleep(10);
                            }
                            nshControl.Write(string.Format("flash"));
                            nshControl.Write(string.Format("port"));
                            Thread.Sleep(0);
                        }
                    }
                }
            }
            else if (LodestarPort.s_Config.IsType(HubComms.StreamFormat.ASCII) ||
               LodestarPort.s_Config.IsType(HubComms.StreamFormat.LsStuff)) //connection through COM port in simple stream
            {
                // A serial link is rebuilt on the PC side. A new serial configuration is made on
                // the same port name, and it is swapped in with the same steps as
                // btnConnect_Click.
                if (serial != null) // connection is established on Console Port
                {
                    fmPortConfig Port = new fmPortConfig();

                    Port.m_PortCfg = FeedPages.LodestarPort.s_Config;
                    Port.m_CurrentPort = PageInterfaces.GenericPage.s_Port;

                    // Each empty argument is taken from the current configuration. For example,
                    // sBaud 19200 with the rest empty gives a 19200 configuration that keeps the
                    // current data bits, stop bits and parity.
                    if (string.IsNullOrEmpty(sBaud))
                    {
                        Port.m_NewPortCfg = new LsPortSerialCfg(Port.m_PortCfg.ToString(),
                        ((HubComms.ISerialConfig)(LodestarPort.s_Config)).GetBaudRate());
                    }
                    else
                    {
                        Port.m_NewPortCfg = new LsPortSerialCfg(Port.m_PortCfg.ToString(), sBaud);
                    }

                    if (string.IsNullOrEmpty(sDataBits))
                    {
                        ((HubComms.ISerialConfig)(Port.m_NewPortCfg)).
                        SetDataBits(((HubComms.ISerialConfig)(LodestarPort.s_Config)).GetDataBits());
                    }
                    else
                    {
                        ((HubComms.ISerialConfig)(Port.m_NewPortCfg)).SetDataBits(sDataBits);
                    }

                    if (string.IsNullOrEmpty(sStopBits))
                    {
                        ((HubComms.ISerialConfig)(Port.m_NewPortCfg)).
                        SetStopBits(((HubComms.ISerialConfig)(LodestarPort.s_Config)).GetStopBits());
                    }
                    else
                    {
                        ((HubComms.ISerialConfig)(Port.m_NewPortCfg)).SetStopBits(sStopBits);
                    }

                    if (string.IsNullOrEmpty(sParity))
                    {
                        ((HubComms.ISerialConfig)(Port.m_NewPortCfg)).
                        SetParity(((HubComms.ISerialConfig)(LodestarPort.s_Config)).GetParity());
                    }
                    else
                    {
                        ((HubComms.ISerialConfig)(Port.m_NewPortCfg)).SetParity(sParity);
                    }

                    // The stream format is copied so the new configuration keeps the old ASCII,
                    // LsStuff and Nsh flags. FireNewPortEv runs before Connect so listeners
                    // reattach first.
                    Port.m_NewPortCfg.SetFormat(Port.m_PortCfg.GetFormat());
                    Port.m_CurrentPort = null;
                    PageInterfaces.GenericPage.s_Port.Disconnect();
                    FeedPages.LodestarPort.s_Config = Port.m_NewPortCfg;
                    PageInterfaces.GenericPage.s_Port.ResetConnection();
                    FireNewPortEv();
                    PageInterfaces.GenericPage.s_Port.Connect();
                }
                else
                {
                    // A non-serial link in a simple stream is not retuned here. The user is asked
                    // to change the settings by hand while disconnected, and the port reconnects
                    // after the box is closed. Empty arguments appear as empty fields in the
                    // message.
                    PageInterfaces.GenericPage.s_Port.Disconnect();
                    MessageBox.Show(string.Format("Please change switch board baud settings to {0}-{1}-{2}-{3} and then click ok",
                        sBaud, sDataBits, sParity, sStopBits), "Change Switch board settings", MessageBoxButtons.OK);
                    PageInterfaces.GenericPage.s_Port.Connect();
                }
            }
            else
            {
                // Any format that is neither Nsh, ASCII nor LsStuff only gets this message.
                MessageBox.Show("Please reset baud setting on the switch board.");
            }
            Cursor.Current = Cursors.Default;
            // After the cursor is restored, the call blocks for another 1.5 s before returning to
            // the caller.
            Thread.Sleep(1500);
        }

        /// <summary>
        /// Blocks with a wait form. The ping is repeated until the new address answers or about 1
        /// minute has passed; the connection is then opened again either way.
        /// </summary>
        public static void ResetPortConfig(IPAddress pIp, uint SocketNo)
        {
            fmPleaseWait Wait = new fmPleaseWait("Please wait while Lodestar IP Address is changing...\r\nThis may take up to 1 minute.");
            Wait.Display();
            // Order of steps: flush, swap the configuration to the new address with the same
            // socket number and format, tell listeners, then ping. Connect waits until the ping
            // loop has ended.
            PageInterfaces.GenericPage.s_Port.SetForceEscape(true); //to allow a flush
            Thread.Sleep(1500);

            fmPortConfig Port = new fmPortConfig();
            Port.m_PortCfg = FeedPages.LodestarPort.s_Config;
            Port.m_CurrentPort = PageInterfaces.GenericPage.s_Port;
            PageInterfaces.GenericPage.s_Port.Disconnect();
            Port.m_NewPortCfg = new LodestarPortCfg(pIp, SocketNo);
            Port.m_NewPortCfg.SetFormat(Port.m_PortCfg.GetFormat());
            Port.m_CurrentPort = null;
            FeedPages.LodestarPort.s_Config = Port.m_NewPortCfg;
            PageInterfaces.GenericPage.s_Port.ResetConnection();
            FireNewPortEv();
            Thread.Sleep(0);
            Cursor.Current = Cursors.WaitCursor;
            System.Net.NetworkInformation.Ping x = new System.Net.NetworkInformation.Ping();
            System.Net.IPAddress address = pIp;
            DateTime dtPingStart = DateTime.Now;
            // Ping.Send given only an address waits up to 5 seconds per attempt. The 1-minute
            // limit is checked between attempts, so the loop can run a few seconds past it.
            // Wait.Refresh keeps the wait form painted while the UI thread is blocked.
            System.Net.NetworkInformation.PingReply reply = x.Send(address);
            while (reply.Status != System.Net.NetworkInformation.IPStatus.Success
                && (DateTime.Now - dtPingStart).TotalMinutes < 1)
            {
                reply = x.Send(address);
                Wait.Refresh();

            }
            Wait.Close();
            Wait.Dispose();
            Cursor.Current = Cursors.Default;
            PageInterfaces.GenericPage.s_Port.Connect();
        }

        private void btnLaunch_Click(object sender, EventArgs e)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {

                // Reuses the window built on load when there is one. Show followed by BringToFront
                // raises it if it is already open.
                if (m_DynDisplay == null)
                {
                    m_DynDisplay = new fmDynamicDisplay();
                    m_DynDisplay.Show();
                }
                else
                {
                    m_DynDisplay.Show();
                    m_DynDisplay.BringToFront();
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void LogCommandsResponseToFile(string sMsg)
        {
            // Called from the port's command-response event. Once m_tw is null the method does
            // nothing, even if it is called again.
            if (m_tw != null)
            {
                // Every response is written until the reply that is just "ok" or "OK". That one
                // is not written; it closes the file and ends the capture.
                string sReply = sMsg.Trim();
                if (!(sReply == "ok" || sReply == "OK"))
                {
                    m_tw.Write(sMsg);
                }
                else
                {
                    m_tw.Flush();
                    m_tw.Close();
                    m_tw.Dispose();
                    m_tw = null;
                    LodestarPort.UnsubscribeFromCommandResponse(LogCommandsResponseToFile);
                }
            }
        }

        private void m_btnSaveCfg_Click(object sender, EventArgs e)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                if (m_SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file is overwritten (append false). The capture is subscribed before
                    // "sys cmds list" is sent, so no reply line arrives before the writer is
                    // listening.
                    m_tw = new StreamWriter(m_SaveFileDialog.FileName, false);
                    LodestarPort.SubscribeToCommandResponse(LogCommandsResponseToFile);
                    Port.SendCmd("sys cmds list");
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void m_btnLoadCfg_Click(object sender, EventArgs e)
        {
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                if (m_LoadFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Lines are only queued here; the timer sends them later. If the last line is
                    // not "sys save flash" in any letter case, that command is queued after it.
                    // For example, a file ending in "op 1 baud 9600" queues that line and then sys
                    // save flash, while an empty file queues nothing.
                    if (System.IO.File.Exists(m_LoadFileDialog.FileName))
                    {
                        try
                        {
                            using (StreamReader tr = System.IO.File.OpenText(m_LoadFileDialog.FileName))
                            {
                                while (!tr.EndOfStream)
                                {
                                    string sLine = tr.ReadLine();
                                    AddCommand(sLine);
                                    if (tr.EndOfStream)
                                    {
                                        if (sLine.ToLower() != "sys save flash")
                                        {
                                            AddCommand("sys save flash");
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Any exception while reading lands here, and the message always
                            // describes the file as being in use.
                            StringBuilder sb = new StringBuilder();
                            sb.AppendFormat("Tool can not access configuration file, it is being used by another process.");
                            sb.AppendLine();
                            sb.AppendFormat("Please save and close {0} file before sending to the Lodestar", m_LoadFileDialog.FileName);
                            sb.AppendLine();
                            MessageBox.Show(sb.ToString(), "File not accessible...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        #region NotAccepted commands
        /// <summary>
        /// Used before sending command, this method will send command using port
        /// after parsing it with the labcomms received so far.
        /// </summary>
        /// <param name="str"></param>
        private bool SendCommand(string str)
        {
            // Empty lines and lines containing // are skipped and return false, which the timer
            // treats as needing no reply. Otherwise the sets are tried in order, and once one
            // set's SetParams returns true the rest are not parsed. The method returns true only
            // when the line was sent here unchanged and a reply should be awaited.
            if (!string.IsNullOrEmpty(str) && !str.Contains("//"))
            {
                bool bRes = false;
                foreach (CommandSet cs in m_lsRegEx) //if port is not open it should not generate an exception
                {
                    if (cs.m_RegEx.IsMatch(str) && !bRes)
                    {
                        foreach (Match m in cs.m_RegEx.Matches(str))
                        {
                            if (cs.ParseCmds(m))
                            {
                                bRes = SetParams(cs, str);
                                break;
                            }
                        }
                    }
                }

                if (bRes == false)
                {
                    // Lines that no pattern handled go out immediately through SendCmdNow.
                    PageInterfaces.GenericPage.s_Port.SendCmdNow(str);
                    Thread.Sleep(0);
                }
                return !bRes;
            }
            return false;
        }

        /// <summary>
        /// For each match found in the message
        /// Find the appropriate delegate
        /// and set its value
        /// </summary>
        private bool SetParams(CommandSet cs, string sMsg)
        {
            // Gathers every parameter of the matched set, then acts in three independent steps:
            // factory load, changes to the port this link uses, and address change. It returns
            // true when any step sent sMsg itself, which tells SendCommand not to send it again.
            ushort nPort = 0;
            string sBaud = "";
            string sParity = "";
            string sPortBits = "";
            string sStopBits = "";

            bool bBaud = false;
            bool bPortBits = false;
            bool bStop = false;
            bool bParity = false;
            bool bMultiplex = false;
            bool bMultiplexAttempted = false;

            bool bSysLoadFactory = false;
            bool bSendData = false;

            string sIp = string.Empty;

            foreach (ParseCfgParam p in cs.m_lsParams)
            {
                switch (p.m_sName)
                {
                    case "Baud":
                        sBaud = p.sValue;
                        bBaud = true;
                        break;
                    case "PortNo":
                        #region Configuration port to be used in compare!
                        // PortNo stays 0 for sets without it, such as SYS NET. Such lines
                        // therefore enter the port comparison below when this link is on port 0,
                        // but they find no flags set.
                        nPort = Convert.ToUInt16(p.sValue);
                        #endregion
                        break;
                    case "Multiplex":
                        #region Compare Multiplex Option
                        // Any captured text other than "1" counts as off, so "0" and "10" from the
                        // network form both turn multiplexing off.
                        bMultiplex = (p.sValue == "1");
                        bMultiplexAttempted = true;
                        #endregion
                        break;
                    case "IpAddress":
                        sIp = p.sValue;
                        break;
                    case "LoadFactory":
                        bSysLoadFactory = true;
                        break;
                    case "Stop":
                        bStop = true;
                        sStopBits = p.sValue;
                        break;
                    case "Data":
                        bPortBits = true;
                        sPortBits = p.sValue;
                        break;
                    case "Parity":
                        bParity = true;
                        // Single letters and full words are mapped to the names the serial
                        // configuration uses. Anything else, including N, becomes None; for
                        // example, E gives Even.
                        switch (p.sValue.ToUpper())
                        {
                            case "E":
                            case "EVEN":
                                sParity = "Even";
                                break;
                            case "O":
                            case "ODD":
                                sParity = "Odd";
                                break;
                            case "N":
                            case "NONE":
                            default:
                                sParity = "None";
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            SystemCfg sysCfg = SystemCfg.GetCfg();
            #region FACTORY LOAD
            // The factory command is sent and given 1 s, and the port format is reset to ASCII.
            // The PC side then reconnects: a serial link at 9600 baud, no parity, 1 stop bit and 8
            // data bits, otherwise the literal address below on the same socket number.
            if(bSysLoadFactory) //needs immediate sending before re-connection
            {
                    Port.SendCmdNow(sMsg);
                    Thread.Sleep(1000);
                    ResetPortConfig(false);
                if (sysCfg.isOurPortSerial())
                {
                    ResetBaudRateWithoutSendingTabCommands("9600", "None", "1", "8");
                }
                else
                {
                    IPAddress tmpIp = null;
                    if (IPAddress.TryParse("192.168.179.50", out tmpIp))
                    {
                        ResetPortConfig(tmpIp, Convert.ToUInt32(sysCfg.m_sThisPort));
                    }
                }
                bSendData = true; //to send
            }
            #endregion
            // Multiplex and serial changes act only when the line targets the device port this
            // link uses. For other ports, SetParams returns false unless another step sent the
            // line, and SendCommand then sends it as usual.
            if (Convert.ToInt32(sysCfg.m_sThisPort) == nPort)
            {
                #region Multiplex
                if (bMultiplexAttempted)
                {
                        Port.SendCmdNow(sMsg);
                        Thread.Sleep(0);
                    // The command goes out before the PC side switches to LsStuff or ASCII
                    // framing.
                    ResetPortConfig(bMultiplex);
                    bSendData = true;
                }
                #endregion
                #region Serial Port Configuration
                if (bBaud || bParity || bStop || bPortBits)
                {
                        Port.SendCmdNow(sMsg);
                        Thread.Sleep(0);
                    // Only the values named in the line are passed. The others stay empty, and
                    // ResetPortConfig keeps their current settings.
                    ResetBaudRateWithoutSendingTabCommands(sBaud, sParity, sStopBits, sPortBits);
                    bSendData = true;
                }
                #endregion
            }
            #region For IP Address configuration
            // Address changes apply only to network links. On a serial link, sIp is ignored and
            // the line is sent by SendCommand like any other.
            if (!string.IsNullOrEmpty(sIp) && !sysCfg.isOurPortSerial())
            {
                System.Net.IPAddress tmpIp;
                if (System.Net.IPAddress.TryParse(sIp, out tmpIp))
                {
                        Port.SendCmdNow(sMsg);
                        Thread.Sleep(1000);
                    // The device gets 1 s to take the new address before ResetPortConfig swaps to
                    // it and starts pinging.
                    ResetPortConfig(tmpIp, Convert.ToUInt32(sysCfg.m_sThisPort));
                }
                bSendData = true;
            }
            #endregion
            return bSendData;
        }
        #endregion

        #region Acks Lodestar commands
        /// <summary>
        /// Starts true so the first tick may send. It is cleared after each send and set again by
        /// an ok, a not ok, a give-up, or a line that needed no reply.
        /// </summary>
        bool bAckReceived = true;
        string m_sLastcommandSend = "";
        /// <summary>
        /// Holds commands answered not ok or abandoned after the resend. It is shown in a dialog
        /// when a run ends and cleared when the next run starts.
        /// </summary>
        List<string> m_CmdsNotAcceptedList = new List<string>();
        /// <summary>
        /// Enqueued on the UI thread and dequeued on the timer's thread, so both sides lock it.
        /// </summary>
        protected Queue<string> m_cmdQueue = new Queue<string>();

        /// <summary>
        /// Commands Sending Event Handler Method to check ok or not-ok is received
        /// </summary>
        /// <param name="sMsg"></param>
        private void AckCommandsResponse(string sMsg)
        {
            // The length checks pick out bare replies: ok plus two more characters, such as a line
            // ending, is 4 long, and not ok plus two is 8. The 8-character not ok also contains ok
            // but fails the length-4 test, so only the second branch records it.
            if (sMsg.ToLower().Contains("ok") && sMsg.Length == 4)
            {
                bAckReceived = true;
            }
            if (sMsg.ToLower().Contains("not ok") && sMsg.Length == 8)
            {
                bAckReceived = true;
                m_CmdsNotAcceptedList.Add(m_sLastcommandSend);
            }
        }

        /// <summary>
        /// Start the timer to Send Next Command
        /// </summary>
        protected void InitTimer()
        {
            // The timer is created once and reused for later runs.
            if (m_tmCmd == null)
            {
                m_tmCmd = new System.Timers.Timer(200);
                m_tmCmd.Elapsed += new ElapsedEventHandler(m_tmCmd_Elapsed);              
            }
            // Count is 1 only for the first command of a run, because AddCommand enqueues before
            // calling here. That call subscribes to replies and queue state, and clears the retry
            // state and the rejected list.
            if (m_cmdQueue.Count == 1) //subscribe to events
            {
                LodestarPort.SubscribeToCommandResponse(AckCommandsResponse);
                SubscribeToQueueState(QueueHandler);
                m_nWaitForCommandResponse = 0;
                m_bTrySendingLastCmd = false;
                m_CmdsNotAcceptedList.Clear();                          
            }
            // Start on a timer that is already running leaves it running, so every AddCommand can
            // call this.
            m_tmCmd.Start();
        }

        /// <summary>
        /// Timer Elapsed event Handler Method
        /// </summary>
        protected void m_tmCmd_Elapsed(object sender, ElapsedEventArgs e)
        {           
            // System.Timers.Timer raises Elapsed on a thread-pool thread. That is why queue access
            // is locked and progress updates go through QueueHandler's Invoke.
            bool bRepeatTimer = true;
            m_tmCmd.Stop();

            // Work is done only while connected. When disconnected, the tick only checks for the
            // end of the run, so a non-empty queue keeps the timer ticking until the link returns.
            if (PageInterfaces.GenericPage.s_Port != null
                && PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected
                && (m_cmdQueue.Count > 0 || !bAckReceived)) //Send next command, or wait for the last one's reply
            {
                if (bAckReceived)
                { 
                    string sCmd;
                    lock (m_cmdQueue) sCmd = m_cmdQueue.Dequeue();
                    FireQueueState(m_cmdQueue.Count);
                    bAckReceived = false;
                    // A false return means nothing awaits a reply, either a skipped line or one
                    // SetParams handled, so the next tick moves on.
                    if (!SendCommand(sCmd))
                    {
                        bAckReceived = true;
                    }
                    m_sLastcommandSend = sCmd;
                    m_nWaitForCommandResponse = 0;
                    m_bTrySendingLastCmd = false;
                }
                else
                {
                    // At 200 ms per tick, 25 ticks (about 5 s) without a reply resends the command
                    // once. 25 more ticks after that give up and list it as not accepted, so a
                    // silent command holds the queue for about 10 s.
                    m_nWaitForCommandResponse++;
                    if (m_nWaitForCommandResponse == 25 && m_bTrySendingLastCmd)
                    {
                        bAckReceived = true;
                        m_CmdsNotAcceptedList.Add(m_sLastcommandSend);
                    }
                    else if (m_nWaitForCommandResponse == 25 && !m_bTrySendingLastCmd)
                    {
                        FireQueueState(m_cmdQueue.Count);
                        bAckReceived = false;
                        if (!SendCommand(m_sLastcommandSend))
                        {
                            bAckReceived = true;
                        }
                        m_nWaitForCommandResponse = 0;
                        m_bTrySendingLastCmd = true;
                    }
                }
            }

            // Entered once the queue is empty and the last command has been answered or given up
            // on, so a "not ok" for the last command is still listed.
            if (m_cmdQueue.Count == 0 && bAckReceived) //Nothing left to send!
            {
                // A count of 0 makes QueueHandler close the progress form. The handlers are
                // removed so the next run gets fresh subscriptions from InitTimer.
                FireQueueState(m_cmdQueue.Count);
                bAckReceived = true;
                bRepeatTimer = false;
                LodestarPort.UnsubscribeFromCommandResponse(AckCommandsResponse);
                UnsubscribeToQueueState(QueueHandler);

                if (m_CmdsNotAcceptedList.Count != 0)
                {
                    fmCommandsList CmdsList = new fmCommandsList(m_CmdsNotAcceptedList);
                    CmdsList.ShowDialog();
                    CmdsList.Dispose();
                }
            }
            if (bRepeatTimer)
                m_tmCmd.Start();
        }


        /// <summary>
        /// Add commands to a Commands Queue.
        /// </summary>
        /// <param name="sCmd"></param>
        protected void AddCommand(string sCmd)
        {
            // Commands are only queued here and the timer sends them, so callers return before
            // anything is transmitted.
            lock (m_cmdQueue) m_cmdQueue.Enqueue(sCmd);
            InitTimer();
        }

        /// <summary>
        ///  Subscribe to Queue State event
        /// </summary>
        /// <param name="ev"></param>
        private void SubscribeToQueueState(ProgressBarDelegate ev)
        {
            m_QueueStateEvent += ev;
        }

        /// <summary>
        ///  Unsubscribe to Queue State event
        /// </summary>
        /// <param name="ev"></param>
        private void UnsubscribeToQueueState(ProgressBarDelegate ev)
        {
            m_QueueStateEvent -= ev;
        }

        /// <summary>
        /// Fire the queue state event
        /// </summary>
        protected void FireQueueState(int nLen)
        {
            // Null outside a queue run, when QueueHandler is not subscribed.
            if (m_QueueStateEvent != null)
            {
                m_QueueStateEvent(nLen);
            }
        }

        private void QueueHandler(int nLen)
        {
            // FireQueueState runs on the timer thread. Invoke blocks that thread until the UI
            // thread has updated the form.
            if (this.InvokeRequired)
            {
                //window is not on this thread so execute it on the correct one
                this.Invoke(new ProgressBarDelegate(QueueHandler), new object[] { nLen });
                return;
            }
            if (m_fmProgress == null)
            {
                m_fmProgress = new QueueProgressBarForm.fmProgress();
            }

            // For example, after the last dequeue the count is 0, so the form is closed, disposed
            // and dropped; the next run creates a new one.
            if (nLen < 1)
            {
                m_fmProgress.nQueueCount = 0;
                m_fmProgress.Close();
                m_fmProgress.Dispose();
                m_fmProgress = null;
            }
            else
            {
                m_fmProgress.nQueueCount = nLen;
                // If the user closed the form it is already disposed. The reference is dropped so
                // a new form is made on the next call.
                if (!m_fmProgress.IsDisposed)
                {
                    m_fmProgress.Show();
                }
                else
                {
                    m_fmProgress = null;
                }
            }
        }

        #endregion

        //Firmware download

        private void m_btnUpgradeFW_Click(object sender, EventArgs e)
        {
            // Decides whether commands are possible and asks the user where that is unclear, then
            // runs the download dialog. Afterwards it queues the saved configuration and the
            // page's commands again. The saved configuration is a fixed file under the folder
            // stored in the registry value LastFilePathConfigUI.
            bool bCfgAvailable = false;
            bool bCommandPossible = false;
            bool bProceedToDownload = true;
            string sDirPath = RegistryEntries.Register.GetRegistryValue(@"LastFilePathConfigUI");

            int nPort = Convert.ToInt32(m_SystemCfg.m_sThisPort);
            HubComms.ISerialConfig serial = LodestarPort.s_Config as HubComms.ISerialConfig;

            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                DialogResult eResult = DialogResult.Yes;
                try   //it is possible that port is open but communication is not established
                {
                    // Commands are possible on port 0 with a known firmware string, or in
                    // bootloader command mode, and only over a serial or Nsh link.
                    if ((nPort == 0 && !string.IsNullOrEmpty(m_SystemCfg.m_sFirmware)) || m_SystemCfg.m_bBootLoaderCmdMode)
                    {
                        // A serial configuration or the Nsh format counts as a console-capable
                        // link. Any other link never makes commands possible here.
                        if (serial != null || LodestarPort.s_Config.IsType
                            (HubComms.StreamFormat.Nsh)) //connection established on MTC Port
                        {
                            bCommandPossible = true;
                        }
                    }
                }
                catch
                { bCommandPossible = false; }

                // When commands are not confirmed possible, a serial or Nsh link asks the user to
                // confirm the console port, while any other link stops the download.
                if (!bCommandPossible)
                {
                    if (serial != null || LodestarPort.s_Config.IsType(HubComms.StreamFormat.Nsh))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("PC Port on which connection is established may not be Console Port of the Lodestar.");
                        sb.AppendLine();
                        sb.AppendFormat("Firmware download can only be performed on Console port.");
                        sb.AppendLine();
                        sb.AppendFormat("Are you sure that you are connected to Console port of the Lodestar?");
                        sb.AppendLine();
                        bProceedToDownload = (MessageBox.Show(sb.ToString(),
                            "Please Confirm...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
                    }
                    else
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("PC Port connection is established on an Ethernet Port.");
                        sb.AppendLine();
                        sb.AppendFormat("Firmware download can only be performed on Serial connection.");
                        sb.AppendLine();
                        sb.AppendFormat("Please connect serially to Console port of the Lodestar.");
                        sb.AppendLine();
                        MessageBox.Show(sb.ToString(), "Firmware Download Port",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        bProceedToDownload = false;
                    }
                }

                if (bProceedToDownload)
                {
                    // Outside bootloader command mode the user must confirm. In that mode eResult
                    // stays Yes and no configuration is saved first.
                    if (!m_SystemCfg.m_bBootLoaderCmdMode)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("Lodestar will be forced to be in Bootloader Command Prompt.");
                        sb.AppendLine();
                        sb.AppendFormat("Are you sure you want to download firmware to the Lodestar?");
                        sb.AppendLine();
                        eResult = MessageBox.Show(sb.ToString(), "Please confirm...", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                        // The current configuration is saved only when a folder is known, the user
                        // agreed and commands are possible. bCfgAvailable records whether that
                        // save succeeded.
                        if (!string.IsNullOrEmpty(sDirPath) && eResult == DialogResult.Yes && bCommandPossible)
                        {
                            ConfigurationFileManager cfmTemp = new ConfigurationFileManager(sDirPath + "\\CurrentLodestarCfg.txt");
                            cfmTemp.ShowDialog();
                            bCfgAvailable = cfmTemp.bSuccess;
                            cfmTemp.Dispose();
                        }
                    }

                    if (eResult == DialogResult.Yes)
                    {
                        FirmwareDownloadForm fwdForm = new FirmwareDownloadForm();
                        fwdForm.ShowDialog();
                        fwdForm.Dispose();

                        // After a normal-mode download, the saved file is replayed through the
                        // queue, followed by sys save flash and gc rst, then the page's command
                        // list so the display is refilled. Without a saved file, only the command
                        // list is queued.
                        if (!m_SystemCfg.m_bBootLoaderCmdMode) //Download not through bootloader
                        {
                            if (bCfgAvailable && !string.IsNullOrEmpty(sDirPath))
                            {
                                if (System.IO.File.Exists(sDirPath + "\\CurrentLodestarCfg.txt"))
                                {
                                    using (StreamReader tr = System.IO.File.OpenText(sDirPath + "\\CurrentLodestarCfg.txt"))
                                    {
                                        while (!tr.EndOfStream)
                                        {
                                            string sLine = tr.ReadLine();
                                            AddCommand(sLine);
                                        }
                                        AddCommand("sys save flash");
                                        AddCommand("gc rst");
                                    }
                                }
                            }

                            foreach (string str in m_SystemCfg.GetCommandList())
                            {
                                AddCommand(str);
                            }
                        }
                    }
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        /// <summary>
        /// Static, so a SendUNLK from any caller is consumed by whichever page instance refreshes
        /// next with bootloader start-up reported.
        /// </summary>
        static bool m_bUNLKSend = false;

        /// <summary>
        /// This method should only be called when Lodestar is in Bootloader Command Mode.
        /// </summary>
        public static void SendUNLK()
        {
            // The flag is set before sending, so the next refreshDisplay that sees bootloader
            // start-up follows up with the entry sequence.
            m_bUNLKSend = true;
            PageInterfaces.GenericPage.s_Port.SendCmdNow("UNLK");
        }

        public static void ResetBaudRateWithoutSendingTabCommands(string sBaud, string sParity, string sStopBits, string sDataBits)
        {
            // Used by SetParams for serial changes and for the factory path. The four strings are
            // passed on unchanged, in the same order: baud, parity, stop bits, data bits.
            m_bSendTabCmds = false;
            ResetPortConfig(sBaud, sParity, sStopBits, sDataBits);
        }

        private void DisplayNoConnectionMsgBox()
        {
            MessageBox.Show("Connection to Lodestar is not established.", "Not Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void m_btnFactoryDefault_Click(object sender, EventArgs e)
        {
            bool bCommandPossible = false;
            bool bConfirmToContinue = false;
            // bSerial decides which warning appears when commands are not confirmed possible. In
            // bootloader command mode commands count as possible on any port; otherwise port 0
            // with a known firmware string is required.
            bool bSerial = (LodestarPort.s_Config is HubComms.ISerialConfig);

            int nPort = Convert.ToInt32(m_SystemCfg.m_sThisPort);
            if (PageInterfaces.GenericPage.s_Port.GetStatus() == ConnectionStatus.Connected)
            {
                try 
                {
                    if (m_SystemCfg.m_bBootLoaderCmdMode) //no console port indicator should be considered as bootloader is for Serial Port of Meridian 
                    {
                        bCommandPossible = true;
                    }
                    else if (nPort == 0 && !string.IsNullOrEmpty(m_SystemCfg.m_sFirmware))
                    {
                        bCommandPossible = true;
                    }
                }
                catch
                {
                    bCommandPossible = false;
                }
                if (bCommandPossible)
                {
                    bConfirmToContinue = true;
                }
                else if (bSerial)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("PC Port on which connection is established may not be Console Port of the Lodestar.");
                    sb.AppendLine();
                    sb.AppendFormat("Lodestar Factory Default can only be performed on Console port.");
                    sb.AppendLine();
                    sb.AppendFormat("Are you sure that you are connected to Console port of the Lodestar?");
                    sb.AppendLine();
                    bConfirmToContinue = (MessageBox.Show(sb.ToString(),
                        "Please Confirm...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("PC Port connection is established on an Ethernet Port.");
                    sb.AppendLine();
                    sb.AppendFormat("Reset to factory default can only be performed on Serial connection.");
                    sb.AppendLine();
                    sb.AppendFormat("Please connect serially to Console port of the Lodestar.");
                    sb.AppendLine();
                    MessageBox.Show(sb.ToString(), "Lodestar Factoy Default Port",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bConfirmToContinue = false;
                }
                // A second confirmation follows the port checks. After the modal reset form
                // closes, normal mode queues the page's command list again so the display
                // refreshes, while bootloader mode queues nothing.
                if (bConfirmToContinue)
                {

                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Lodestar will be forced to factory default.");
                    sb.AppendLine();
                    sb.AppendFormat("Are you sure you want to reset Lodestar to factory default?");
                    sb.AppendLine();
                    if (MessageBox.Show(sb.ToString(), "Please confirm..",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        fmResetToFactoryDefault fmRestFactDef = new fmResetToFactoryDefault();
                        fmRestFactDef.ShowDialog();
                        fmRestFactDef.Dispose();

                        if (!m_SystemCfg.m_bBootLoaderCmdMode) // flash and normal mode
                        {
                            foreach (string str in m_SystemCfg.GetCommandList())
                            {
                                AddCommand(str);
                            }
                        }
                    }
                }
            }
            else
            {
                DisplayNoConnectionMsgBox();
            }
        }

        private void NewPortEv()
        {
            // Called on load and on every new-port event. ConnectionHandler is removed before
            // being added, so it ends up attached to the port now held in s_Port.
            PageInterfaces.GenericPage.s_Port.UnsubscribeToConnection(ConnectionHandler);
            PageInterfaces.GenericPage.s_Port.SubscribeToConnection(ConnectionHandler);
        }

        protected void ConnectionHandler(ConnectionStatus conn)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the update without blocking the calling thread, unlike the
                // Invoke used by refreshDisplay and QueueHandler.
                this.BeginInvoke(new ConnectionStatusEvent(ConnectionHandler), new object[] { conn });
                return;
            }

            bool bState = false;
            // Only Connected enables the actions, and every other status, including Disconnected,
            // disables them. The Connect button and the port label are not changed here.
            switch (conn)
            {
                case ConnectionStatus.Connected:
                    bState = true;
                    break;

                case ConnectionStatus.Disconnected:
                    bState = false;
                    break;
                default:
                    bState = false;
                    break;
            }
            btnDisconnect.Enabled = bState;
            btnFullReset.Enabled = bState;
            btnLaunch.Enabled = bState;
            btnShutDown.Enabled = bState;
            btnSoftReset.Enabled = bState;
            btnWrite.Enabled = bState;
            m_btnFactoryDefault.Enabled = bState;
            m_btnLoadCfg.Enabled = bState;
            m_btnSaveCfg.Enabled = bState;
            m_btnUpgradeFW.Enabled = bState;
            cbSound.Enabled = bState;
        }

        private void m_cbImuOutput_CheckedChanged(object sender, EventArgs e)
        {
            // Resets the box to the configuration value, so a user click is undone and the box
            // only mirrors m_SystemCfg.m_bImuOutput. Setting Checked raises this event once more,
            // but that call finds no change and raises nothing further.
            m_cbImuOutput.Checked = m_SystemCfg.m_bImuOutput;
        }
    }
}
