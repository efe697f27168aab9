using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PageInterfaces;
using SystemPage;
using FeedPages;
using LsCommsPage;
using HubComms;

namespace TimePage
{
    public partial class ucTime : UserControl, IWrappedPage
	{
        TimeCfg m_TimeCfg;
		bool m_bTimeReceived;
        bool m_bPSONTMSCheck;
        DateTime m_dtLodestarTime = DateTime.UtcNow;
        private int m_HwVer = -1;
        private ILodestar Port
        {
            get { return GenericPage.s_Port; }
        }
        //These may be used more later down the track but for now only 
        //enough triggers on newer hardware are selectable so lists are needed
        string[] m_sV2InputTriggers = {"C1", "E1", "T1", "T2"};
        string[] m_sV3InputTriggers = { "C1", "E1" };

		public ucTime()
		{
			InitializeComponent();
		}

        #region Time and date handling

        private void tmTicker_Tick(object sender, EventArgs e)
        {
            // The picker only starts advancing after the first time arrives. It moves one second
            // per 1000 ms tick.
            if (m_bTimeReceived)
            {
                TimeSpan fTimeSpan = new TimeSpan(0, 0, 1);
                dtpDate.Value += fTimeSpan;
            }
        }

        void refreshValues()
        {
            // Updates can arrive off the UI thread. Invoke reruns this on the UI thread and the
            // off-thread call returns.
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(refreshValues));
                return;
            }

            //NOTE: This is done like PoweredOffline to allow it to autoupdate the way it does 
            //      because the device just keeps going after an error or break

            //We only update the values if the page is enabled
            if (Enabled == false)
                return;

            LodestarPort xLsPort = Port as LodestarPort;

            if (xLsPort != null)
            {
                // Each double field is truncated to int. The DateTime constructor throws if any
                // field is out of range, for example a month or day of 0.
                DateTime TsysTime = new DateTime((int)xLsPort.dYear,
                    (int)xLsPort.dMonth,
                    (int)xLsPort.dDay,
                    (int)xLsPort.dHour,
                    (int)xLsPort.dMins,
                    (int)xLsPort.dSeconds,
                    (int)xLsPort.dMilliSeconds);
                // Only a real change raises the event, so listeners don't redraw on every values
                // update.
                if (m_TimeCfg.m_dtZdaTime != TsysTime)
                {
                    m_TimeCfg.m_dtZdaTime = TsysTime;
                    m_TimeCfg.FireZdaTimeChanged();
                }
                
                DateTime JanOne = new DateTime(1970, 1, 1, 0, 0, 0);
                // dTsysUTCTime holds seconds since 1970-01-01. Times 10,000,000 gives 100 ns
                // ticks, added to the epoch's ticks. For example, 1.5 s gives 15,000,000 ticks,
                // which is 1970-01-01 00:00:01.5. Convert.ToInt64 rounds to the nearest tick.
                TsysTime = new DateTime(Convert.ToInt64(xLsPort.dTsysUTCTime * 10000000) + JanOne.Ticks);

                string sTime = TsysTime.ToString("dd/MM/yyyy HH:mm:ss");
                // Text is assigned only when it differs, which avoids needless redraws and
                // TextChanged events.
                if (m_tbUTCTime.Text != sTime)
                    m_tbUTCTime.Text = sTime;

                sTime = xLsPort.dTsysValid ? "Valid" : "Not Valid";
                if (m_tbStatusFlag.Text != sTime)
                    m_tbStatusFlag.Text = sTime;
            }
        }

        /// <summary>
        /// Unsubscribing first keeps a repeated call from registering refreshValues twice.
        /// </summary>
        private void ResubscribeOnPortChange()
        {
            LodestarPort.UnsubscribeToValuesChanged(refreshValues);
            LodestarPort.SubscribeToValuesChanged(refreshValues);
        }

        void refreshComms()
        {
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(refreshComms));
                return;
            }

            //Load cmbPort with serial port options
            cmbPort.Items.Clear();
            cmbEthernetPort.Items.Clear();

            cmbPort.Items.AddRange(uiLsPortList.GetLsPortCmbList());
            // The first entry of the port list is dropped, so a cmbPort index is always the list
            // index minus 1 (see the selection below and hasPortChanged).
            cmbPort.Items.RemoveAt(0);

            //Load cmbEthernetPort with available ethernet ports
            List<NetPortCfg> NetPortLst = NetParser.GetCfg().m_ports;
            foreach (NetPortCfg CurrPort in NetPortLst)
            {
                cmbEthernetPort.Items.Add(CurrPort.m_nSocket.ToString());
            }

            int nCurZdaPort = GetLodestarPort(m_TimeCfg.m_sZdaPort);

            cmbPort.SelectedIndex = uiLsPortList.GetListIndex(nCurZdaPort) - 1;

            ReloadZda(nCurZdaPort);

            cbTestZda.Checked = m_TimeCfg.isLoggingZDA();

            //Select current PPS port
            int nPpsPort = m_TimeCfg.m_sPpsPort == "NONE" ? 0 : Convert.ToInt32(m_TimeCfg.m_sPpsPort);
            cmbPpsPort.SelectedIndex = nPpsPort;
            ReloadPps(nPpsPort);
        }

        void refreshDisplay()
        {
            if ( InvokeRequired ) 
            { 
                Invoke( new GenericPage.PropertyChangedHandler( refreshDisplay ) ); 
                return; 
            }
            
            int nIndex = m_TimeCfg.GetSourceIndex();
            cmbMode.SelectedIndex = nIndex;

            // The cases match the cmbMode items NONE, ZDA and ZDA_1PPS. Only NONE stops the ZDA
            // log.
            switch ( nIndex )
            {
                case 0:
                    grpZDA.Enabled = false;
                    grpPPS.Enabled = false;
                    StopZdaLog();
                    break;
                case 1:
                    grpZDA.Enabled = true;
                    grpPPS.Enabled = false;
                    break;
                case 2:
                    grpPPS.Enabled = true;
                    grpZDA.Enabled = true;
                    break;
            }

            // The cast truncates, so version 3.x counts as 3. m_HwVer starts at -1, so the first
            // refresh builds the trigger list (None first) whatever the version, before
            // refreshComms selects the PPS port in it.
            int nHardwareVer = (int)SystemCfg.GetCfg().m_fHardwareVersion;
            //Check for updated hardware version incase new port is being added/removed
            if (m_HwVer != nHardwareVer)
            {
                m_HwVer = nHardwareVer;
                ReloadTriggerPortList();
            }

            refreshComms();
        }

        private void StopZdaLog()
        {
            if ( m_TimeCfg != null && m_TimeCfg.isLoggingZDA() )
            {
                //Turn off log
                m_chbTestTMS.Checked = false;
                Port.SendCmd(String.Format("log {0} msg - ZDA", SystemCfg.GetCfg().ConvertOurPort()));
            }
        }

        private void StartZdaLog()
        {
            if ( m_TimeCfg != null && m_TimeCfg.isLoggingZDA() == false )
            {
                //Turn on log
                m_chbTestTMS.Checked = false;
                Port.SendCmd ( String.Format("log {0} msg + ZDA", SystemCfg.GetCfg().ConvertOurPort()));
            }
        }

        private void StopTimsSysLog()
        {
            if(m_TimeCfg != null)
            {
                // PSONTMS output is stopped first, then the flag cleared, then the port returned
                // to command mode.
                Port.SendCmd(String.Format("op {0} msg - PSONTMS sid 0 src 0", SystemCfg.GetCfg().ConvertOurPort()));
                m_TimeCfg.bIsLaunch = false;
                Port.SetCommandMode(true);
            }
        }

        private void StartTimsSysLog()
        {
            if (m_TimeCfg != null)
            {
                Port.SendCmdNow(String.Format("op {0} msg + PSONTMS 1 sid 0 src 0", SystemCfg.GetCfg().ConvertOurPort()));
                m_TimeCfg.bIsLaunch = true;
                Port.SetEscape(true);
            }
        }

        #endregion

        #region PPS and ZDa settings
        private void ReloadPps(int nPort)
        {
            if (nPort != 0)
            {
                // m_trigList is zero-based while trigger numbers start at 1, so trigger 1 is
                // m_trigList[0].
                TrigCfg cCfg = (TrigCfg)CommCfg.m_trigList[nPort - 1];
                cmbEdge.SelectedIndex = (int)cCfg.m_active;
                cmbPpsMode.SelectedIndex = m_TimeCfg.GetPpsSequenceIndex();
            }
        }

        private void AquirePpsmode()
        {
            m_chbTestTMS.Checked = false;
            //Update ppsmode
            Port.SendCmd("tsys ppsmode");
        }

        void ReloadZda(int nLodestarPort)
        {
            object oPortCfg = uiLsPortList.GetLsPortConfig(nLodestarPort);
            CommCfg CommPortCfg = oPortCfg as CommCfg;
            NetPortCfg NetCfg = oPortCfg as NetPortCfg;

            if (CommPortCfg != null)
            {
                cmbEthernetPort.Enabled = false;
                // A serial ZDA port leaves the ethernet box disabled but showing the stored
                // socket. If the socket is not found, IndexOf gives -1 and the selection is
                // cleared.
                cmbEthernetPort.SelectedIndex = cmbEthernetPort.Items.IndexOf(m_TimeCfg.m_sZdaEthernetPort);
            }
            else if (NetCfg != null)
            {
                cmbEthernetPort.Enabled = true;
                // For a network port, the port number is the socket number, matched against the
                // socket strings.
                cmbEthernetPort.SelectedIndex = cmbEthernetPort.Items.IndexOf(nLodestarPort.ToString());
            }

            return;
        }

        #endregion

        #region Management Console Update Values
        void refreshTime()
		{
			if ( InvokeRequired ) 
			{ 
				Invoke( new GenericPage.PropertyChangedHandler( refreshTime ) ); 
				return; 
			}
            //Just UTC or Local, we don't track times as far as I know here..
            dtpDate.Value = m_TimeCfg.m_dtLsTime;
            m_bTimeReceived = true;
        }

        void refreshZdaTime()
        {
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(refreshZdaTime));
                return;
            }
            tbZdaTime.Text = m_TimeCfg.m_dtZdaTime.ToString();
            dtpDate.Value = m_TimeCfg.m_dtZdaTime;
        }

        void refreshPSONTMS()
        {
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(refreshPSONTMS));
                return;
            }
            m_tbUTCTime.Text = m_TimeCfg.m_dtUTCTime.ToString("dd/MM/yyyy HH:mm:ss");
            if (m_TimeCfg.m_bValidTMS)
            {
                m_tbStatusFlag.Text = "Valid";
            }
            else
            {
                m_tbStatusFlag.Text = "Not Valid";
            }
        }
        #endregion

        #region Text/Value Conversions
        void ReloadTriggerPortList()
        {
            cmbPpsPort.Items.Clear();
            cmbPpsPort.Items.Add("None");

            // Index 0 is always "None", so item n is trigger n. Hardware version 3 offers fewer
            // inputs than the others.
            if (m_HwVer == 3)
            {
                cmbPpsPort.Items.AddRange(m_sV3InputTriggers);
            }
            else
            {
                cmbPpsPort.Items.AddRange(m_sV2InputTriggers);
            }
        }

        /// <summary>
        /// This function converts the Ls port number into a string that can be used for zda commands
        /// </summary>
        /// <param name="nLodestarPort"></param>
        /// <returns></returns>
        string ConvertPortToString(int nLodestarPort)
        {
            // Turns a port number into the form the device commands take. A serial port 3 gives
            // "3", a network port 4000 gives "4000 net tcp", and anything else gives "none".
            string sConverted = "";
            
            //Get port cfg
            object oPortCfg = uiLsPortList.GetLsPortConfig(nLodestarPort);
            CommCfg CommPortCfg = oPortCfg as CommCfg;
            NetPortCfg NetCfg = oPortCfg as NetPortCfg;

            if (CommPortCfg != null)
            {
                sConverted = nLodestarPort.ToString();
            }
            else if (NetCfg != null)
            {
                sConverted = String.Format("{0} net tcp",nLodestarPort);
            }
            else //Unkown or none
            {
                sConverted = "none";
            }

            return sConverted;
        }


        int GetLodestarPort()
        {
            int nLodestarPort = uiLsPortList.GetLsPortno(cmbPort.SelectedItem.ToString());
            // -1 means the selection has no port number of its own, so the stored ethernet socket
            // string is parsed instead. A non-numeric value throws.
            if (nLodestarPort == -1)
            {
                nLodestarPort = Convert.ToInt32(m_TimeCfg.m_sZdaEthernetPort.ToString());
            }
            return nLodestarPort;
        }

        int GetLodestarPort(string sZdaPort)
        {
            int nLodestarPort = uiLsPortList.GetLsPortno(sZdaPort);
            // For -1 or -3 the stored ZDA port string is itself taken as the number, such as a
            // socket "4000".
            if (nLodestarPort == -1 || nLodestarPort == -3)
            {
                nLodestarPort = Convert.ToInt32(sZdaPort);
            }
            return nLodestarPort;
        }

        #endregion

        #region Update Tsys With Changes
        /// <summary>
        /// Checks if the port has been changed so updates can occur properly
        /// </summary>
        /// <param name="nOldPort"></param>
        /// <returns></returns>
        bool hasPortChanged(int nOldPort)
        {
            // Same minus-1 offset as the dropped first entry of cmbPort.
            return cmbPort.SelectedIndex != (uiLsPortList.GetListIndex(nOldPort) - 1);
        }

        void ApplyPortChanges()
        {
            //Current port info
            int nCurLodestarZdaPort = GetLodestarPort(m_TimeCfg.m_sZdaPort);
            
            //Apply port choice
            int nLodestarPort = GetLodestarPort();
            m_chbTestTMS.Checked = false;
            
            // The source port is set before the input messages are moved. An unknown port is sent
            // as "none".
            Port.SendCmd(String.Format("tsys zda {0}", ConvertPortToString(nLodestarPort)));
            if (nLodestarPort >= 0) //Toggle to make sure the port is properly registered if there's an actual port being changed to
            {
                Port.SendCmd(String.Format("in {0} msg - zda", ConvertPortToString(nCurLodestarZdaPort)));
                Port.SendCmd(String.Format("in {0} msg + zda", ConvertPortToString(nLodestarPort)));
            }
        }


		void ApplyChanges()
		{
            
            //Check time mode selection for changes
            if ( cmbMode.SelectedIndex != m_TimeCfg.GetSourceIndex() )
            {
                m_chbTestTMS.Checked = false;
                // The item text is sent as is, so the cmbMode items double as the device's source
                // keywords.
                Port.SendCmd(String.Format("tsys source {0}",
                                cmbMode.SelectedItem.ToString()));
                // Logs are stopped only when switching to NONE while the ZDA log is on.
                if (cmbMode.SelectedIndex == 0 && m_TimeCfg.isLoggingZDA())
                {
                    StopZdaLog();
                    StopTimsSysLog();
                }
            }

            // Port settings are resent on every Apply, even when only the mode changed.
            ApplyPortChanges();
         
            //Lets check through to see if anything has changed with the PPS port
            if (cmbMode.SelectedIndex == 2)
            {
                //Turn off console for changes to come through
                m_chbTestTMS.Checked = false;
                if (cmbPpsPort.SelectedIndex > 0)
                {
                    //Check current port
                    int nPort = m_TimeCfg.m_sPpsPort == "NONE" ? 0 : Convert.ToInt32(m_TimeCfg.m_sPpsPort);
                    if ( nPort != cmbPpsPort.SelectedIndex )
                    {
                        // The old trigger is stopped before the PPS moves to the new one. If the
                        // port is unchanged, nPort already equals the selected index, and only the
                        // sequence and edge are resent.
                        if (nPort > 0)
                            Port.SendCmd(string.Format("trig {0} go 0", nPort));
                        nPort = cmbPpsPort.SelectedIndex;
                        Port.SendCmd(String.Format("tsys pps {0}", nPort.ToString()));
                    }

                    // Sequence, edge and, on hardware 2, input are set before "go 1", so the
                    // trigger starts with its final settings.
                    Port.SendCmd(String.Format("tsys ppsmode {0}", m_TimeCfg.ConvertPpsSeq(cmbPpsMode.SelectedIndex)));
                    Port.SendCmd(string.Format("trig {0} active {1}", nPort, cmbEdge.SelectedIndex));
                    if ((int)SystemCfg.GetCfg().m_fHardwareVersion == 2)
                    {
                        Port.SendCmd(string.Format("trig {0} input 1", nPort));
                    }
                    Port.SendCmd(string.Format("trig {0} go 1", nPort));
                }
                else
                {
                    // Index 0 is "None": the PPS input is cleared.
                    Port.SendCmd("tsys pps -");
                }
            }
		}

		bool CheckForChanges()
		{
            //Check the mode selected
            if (cmbMode.SelectedIndex != m_TimeCfg.GetSourceIndex())
                return true;
            
            if (ZdaPortChanged() || PpsSettingChanged()) 
                return true;

			return false;
		}

        bool ZdaPortChanged()
        {
            //Has the port had it's index changed
            int nLodestarPort = GetLodestarPort(m_TimeCfg.m_sZdaPort);
            bool bPortIndex = hasPortChanged(nLodestarPort);

            //check for port number change when on ethernet
            NetPortCfg xNetCfg = uiLsPortList.GetLsPortConfig(nLodestarPort) as NetPortCfg;

            if (bPortIndex == false && xNetCfg != null)
            {
                // On ethernet the index can stay the same while the socket differs, so the
                // selected socket text is compared with the stored ZDA port.
                bPortIndex = cmbEthernetPort.SelectedItem.ToString() != m_TimeCfg.m_sZdaPort;
            }

            return bPortIndex;
        }

        bool PpsSettingChanged()
        {
            bool bRetVal;
            if (m_TimeCfg.m_sPpsPort != "NONE")
            {
                int nPpsPort = Convert.ToInt32(m_TimeCfg.m_sPpsPort);
                TrigCfg cCfg = (TrigCfg)CommCfg.m_trigList[nPpsPort - 1];
                // Differences count only in ZDA_1PPS mode. In other modes the PPS controls are
                // ignored.
                bRetVal = cmbMode.SelectedIndex == 2 && (cmbPpsPort.SelectedIndex != (nPpsPort) ||
                    cmbEdge.SelectedIndex != (int)cCfg.m_active ||
                    cmbPpsMode.SelectedIndex != m_TimeCfg.GetPpsSequenceIndex());

            }
            else
            {
                // If "None" is missing, IndexOf gives -1 and any selection counts as a change.
                int nNoneIndex = cmbPpsPort.Items.IndexOf("None");
                bRetVal = cmbMode.SelectedIndex == 2 && cmbPpsPort.SelectedIndex != nNoneIndex;
            }
            return bRetVal;
        }
		#endregion
		
		#region IWrappedPage Members
		/// <summary>
		/// Implemetation of IWrappedPage interface function, called when the Apply button is pressed
		/// </summary>
		/// <returns>void</returns>
		public void Apply()
		{
            // Nothing is sent when no control differs from the stored settings.
            if (CheckForChanges())
			    ApplyChanges();
		}

		/// <summary>
		/// Implementation of IWrappedPage interface function, called when the Cancel button is pressed
		/// </summary>
		/// <returns>void</returns>
		public void CancelChanges()
		{
			refreshDisplay();
		}

        /// <summary>
        /// Implementation of IWrappedPage interface
        /// From Interface: Used by the management console to work out if
        /// resetting this Page is a valid operation. Usually this means
        /// that the page's display has been changed but those changes
        /// have not yet been applied.
        /// </summary>
        public bool IsApplyValid()
        {
            return CheckForChanges();
        }

        /// <summary>
        /// Implementation of IWrappedPage interface
        /// From Interface:Used by the management console to work out if
        /// resetting this Page is a valid operation. This is typically
        /// done if any values on the Page need updating and can be reset.
        /// This does not have to be implemented if the Page does not need to be
        /// reset once it has been viewed.
        /// </summary>
        public bool IsResetValid()
        {
            // Reset is offered only when no changes are pending, the inverse of IsApplyValid.
            return !CheckForChanges();
        }

        /// <summary>
        /// Interface required for showing side page
        /// </summary>
        public bool ShowSidePage()
        {
            return false;
        }

		#endregion

        /// <summary>
        /// Gets TimeCfg and hooks the page's refresh handlers to its events and to the port's
        /// values, then asks for the PPS mode.
        /// </summary>
        public void Initialise()
        {
            m_TimeCfg = TimeCfg.GetCfg();
            TimeCfg.SubscribeToListChanged(refreshDisplay);
            m_TimeCfg.SubscribeToTimeChanged(refreshTime);
            m_TimeCfg.SubscribeToZdaTimeChanged(refreshZdaTime);
            m_TimeCfg.SubscribeToPSONTMSChanged(refreshPSONTMS);
            m_TimeCfg.SubscribeToPpsChanged(refreshComms);
            ResubscribeOnPortChange();
            ucSystem.SubscribeToNewPort(ResubscribeOnPortChange);
            AquirePpsmode();
        }

        /// <summary>
        /// Sends the time settings' list commands; the replies refresh the page through TimeCfg.
        /// </summary>
        public void Reset()
        {
            m_TimeCfg.SendCommands(Port.SendCmd);
        }

        private void ucTime_Load(object sender, EventArgs e)
        {
            // Initialise runs only at run time, not inside the Forms designer.
            if(!DesignMode)
                Initialise();
        }

        /// <summary>
        /// Mirrors refreshDisplay, but the ZDA log is not stopped here. That happens only on
        /// refresh or Apply.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbMode.SelectedIndex)
            {
                case 0: //None
                    grpZDA.Enabled = false;
                    grpPPS.Enabled = false;
                    break;
                case 1: //ZDA
                    grpZDA.Enabled = true;
                    grpPPS.Enabled = false;
                    break;
                case 2://ZDA_1PPS
                    grpPPS.Enabled = true;
                    grpZDA.Enabled = true;
                    break;
            }
        }

        private void cmbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Check for ethernet, or serial port
            
            cmbEthernetPort.Enabled = cmbPort.Items[cmbPort.SelectedIndex].ToString() == "E1" || 
                                        cmbPort.Items[cmbPort.SelectedIndex].ToString() == "Ethernet";
            ReloadZda(GetLodestarPort());
        }

        private void cmbEthernetPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stored socket changes as soon as it is picked, before Apply, so GetLodestarPort
            // sees it at once.
            m_TimeCfg.m_sZdaEthernetPort = cmbEthernetPort.SelectedItem.ToString();
            ReloadZda(GetLodestarPort());
        }

        private void cmbPpsPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPpsPort.SelectedIndex != cmbPpsPort.Items.IndexOf("None"))
            {
                // The selected index n maps to m_trigList[n - 1], the same offset as ReloadPps.
                TrigCfg xTrigCfg = (TrigCfg)CommCfg.m_trigList[cmbPpsPort.SelectedIndex - 1];
                if (xTrigCfg != null)
                {
                    cmbEdge.SelectedIndex = (int)xTrigCfg.m_active;
                    cmbEdge.Enabled = true;
                    cmbPpsMode.Enabled = true;
                }
            }
            else
            {
                cmbEdge.Enabled = false;
                cmbPpsMode.Enabled = false;
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            //tsys datetime dd/MM/yyyy HH:mm:ss
            if (Port != null)
            {
                m_chbTestTMS.Checked = false;
                Port.SendCmd(string.Format("tsys datetime {0}", dtpDate.Value.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        private void ucTime_EnabledChanged(object sender, EventArgs e)
        {
            if(!Enabled)
            {
                // Leaving the page stops both test outputs. The flag avoids firing CheckedChanged
                // when PSONTMS is already off.
                StopZdaLog();
                if (m_bPSONTMSCheck)
                    m_chbTestTMS.Checked = false;
            }
        }

        private void cbTestZda_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTestZda.Checked)
            {
                StartZdaLog();
            }
            else
            {
                StopZdaLog();
            }
        }

        private void m_chbTestTMS_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chbTestTMS.Checked)
            {
                StartTimsSysLog();
                // Tracks the checkbox so that disabling the page knows whether PSONTMS output is
                // running.
                m_bPSONTMSCheck = true;
            }
            else
            {
                StopTimsSysLog();
                m_bPSONTMSCheck = false;
            }
        }

        private void m_btnResetTsys_Click(object sender, EventArgs e)
        {
            if (Port != null)
            {
                m_chbTestTMS.Checked = false;
                Port.SendCmd("tsys rst");
            }
        }
    }
}
