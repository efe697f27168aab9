/*
 * Sends a firmware hex file to the device over XModem and then waits while the device loads it.
 * Load switches the local link to 9600 baud and calls SendUNLK. The user then picks a file and a
 * target name, and Start may change baud, begins the XModem transmit and sends the download
 * command. XModem callbacks update the progress display and feed a 16-second watchdog that closes
 * the form if no callback arrives between ticks. Pressing the button labelled Done runs a
 * one-second timer that escapes the bootloader and counts down 120 seconds before closing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using XModem;
using FeedPages;
using PageInterfaces;

namespace SystemPage
{
    public partial class FirmwareDownloadForm : Form
    {
        SystemCfg m_SystemCfg;
        private delegate void UpdateProgressBarDelegate(long NoOfBytesRead, long TotalNoOfBytes, string sFileName, XModemStatus xStatus); 
        private XModemClass m_XmodemFileTransfer;
        private string m_sTxFileName = "";
        /// <summary>
        /// Chooses which failure text UpdateProgressBar shows: set only by pressing the button
        /// while it reads Cancel.
        /// </summary>
        private bool m_bCancelByUser = false;
     
        /// <summary>
        /// Seconds counted after the bootloader escape; the form closes when it reaches 120.
        /// </summary>
        int m_WaitCountSec = 0;
        /// <summary>
        /// Selects the phase of m_tmClrFlash: false while waiting for bootloader command mode, true
        /// during the countdown.
        /// </summary>
        bool m_bClose = false;
        /// <summary>
        /// Set by every XModem callback and cleared by each watchdog tick; a tick that finds it
        /// false ends the session.
        /// </summary>
        bool m_bLSResponseRx = false;

        public FirmwareDownloadForm()
        {
            InitializeComponent();
        }

        private ILodestar Port { get { return PageInterfaces.GenericPage.s_Port; } }

        private void m_btnTxFile_Click(object sender, EventArgs e)
        {
            if (m_ofdLoadHexFile.ShowDialog() == DialogResult.OK)
            {
                StringBuilder message = new StringBuilder();
                message.AppendFormat("Are you sure that selected file is a Lodestar Firmware file?");
                message.AppendLine();
                message.AppendFormat("If Yes, then the file shall be stored on the SD card of the Lodestar as 'IMU.HEX'.");
                message.AppendLine();
                message.AppendFormat("If No, then the file shall be stored on the SD card of the Lodestar as '{0}'", m_ofdLoadHexFile.SafeFileName);
                message.AppendLine();

                // Yes stores the file on the device as IMU.HEX; No keeps the selected file's own
                // name.
                if (MessageBox.Show(message.ToString(), string.Format("Is {0} Lodestar Firmware file?", m_ofdLoadHexFile.SafeFileName),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) m_sTxFileName = "IMU.HEX";
                else m_sTxFileName = m_ofdLoadHexFile.SafeFileName;


                m_tbFilePath.Text = m_ofdLoadHexFile.FileName;
                m_btnStartDownload.Enabled = true;
            }
        }

        private void m_btnStartDownload_Click(object sender, EventArgs e)
        {
            // Disposes any earlier transfer so a restart never leaves two XModem objects on the
            // port.
            if (m_XmodemFileTransfer != null)
            {
                m_XmodemFileTransfer.Dispose();
                m_XmodemFileTransfer = null;
            }

            if (!string.IsNullOrEmpty(m_sTxFileName) && !string.IsNullOrEmpty(m_tbFilePath.Text))
            {
                
                m_btnStartDownload.Enabled = false;
                m_btnCancel.Text           = "Cancel";
                m_lblBytesTx.Text = "0";
                m_lblFileSize.Text = "0";
                m_pbTx.Value               = m_pbTx.Minimum;
                m_bCancelByUser            = false;

                Cursor.Current = Cursors.WaitCursor; 

                // Only for serial links: selects the uart link and sends an empty line before any
                // baud change.
                if( FeedPages.LodestarPort.s_Config is HubComms.ISerialConfig)
                {
                    Port.SendCmdNow("link uart");
                    Port.SendCmdNow("");
                }

                // The items are ints, so their strings are compared. An empty current baud never
                // matches, so the baud command is then always sent.
                if (m_cmbBaudRate.SelectedItem.ToString() != GetCurrentPortBaudRate())
                {
                    LogStatus(string.Format("Changing Baud to {0}...", m_cmbBaudRate.SelectedItem.ToString()));
                    Port.SendCmdNow("");
                    Port.SendCmdNow(string.Format("baud {0}", m_cmbBaudRate.SelectedItem));
                    // Retunes the local port to the new baud right after the device is told, so
                    // later traffic uses the same rate.
                    ucSystem.ResetBaudRateWithoutSendingTabCommands(m_cmbBaudRate.SelectedItem.ToString(), "None", "1", "8"); 
                }

                LogStatus("Downloading " + m_sTxFileName + "...");
                // The second argument is true for non-serial ports; XModemTxHandler receives the
                // progress callbacks.
                m_XmodemFileTransfer = new XModemClass(Port, !m_SystemCfg.isOurPortSerial(),
                    null, XModemTxHandler);

                // The download command and the watchdog follow only a zero status; any other value
                // is reported as the file being in use.
                int iStatus = m_XmodemFileTransfer.XModemTransmit(m_tbFilePath.Text);

                if (iStatus == 0)
                {
                    Port.SendCmdNow("");
                    Port.SendCmdNow(string.Format("download {0}", m_sTxFileName));
                    m_tmLSResponseRx.Start();
                }
                else
                {
                    LogStatus("File Already in use");
                    m_btnStartDownload.Enabled = true;
                    m_btnCancel.Text = "Done";    
                }


                Cursor.Current = Cursors.Default; 

 
            }
        }
        /// <summary>
        /// The button serves as both Cancel and Done, chosen by its text; the watchdog stops in
        /// both cases.
        /// </summary>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            m_tmLSResponseRx.Stop();
            // Done closes the session: controls are disabled and m_tmClrFlash takes over until the
            // form closes.
            if( m_btnCancel.Text == "Done")
            {
                if (m_XmodemFileTransfer != null)
                {
                    m_XmodemFileTransfer.Dispose();
                    m_XmodemFileTransfer = null;
                }

               
                LogStatus("Please wait while the Lodestar is configured");                
                m_cmbBaudRate.Enabled = false;
                m_btnCancel.Enabled = false;
                m_btnStartDownload.Enabled = false;
                
                m_bClose = false;
                m_tmClrFlash.Start();
               
            }
                        
            // The Done branch leaves the text unchanged, so only one branch runs per click.
            if (m_btnCancel.Text != "Done")
            {
                m_bCancelByUser = true;
                if (m_XmodemFileTransfer != null)
                    m_XmodemFileTransfer.XModemCancel();
            }
        }

        /// <summary>
        /// Falls back to index 0, the first rate, when the baud is empty or not listed; for example
        /// '115200' gives 4.
        /// </summary>
        private int FindBaudIndex(String sBaud)
        {
            int iIndex = 0;

            for (int i = 0; i < m_cmbBaudRate.Items.Count; i++)
            {
                if (m_cmbBaudRate.Items[i].ToString() == sBaud)
                {
                    iIndex = i;
                    break;
                }
            }
            return iIndex;
        }
        private void LogStatus(string str)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action<string>(LogStatus), new object[] { str });
            }
            else
            {
                m_lblStatus.Text = str;
                m_lblStatus.Refresh();
            }
        }

        /// <summary>
        /// The current rate is looked up before the local port is reset to 9600, so the combo shows
        /// the rate in use before the reset.
        /// </summary>
        private void FirmwareDownloadForm_Load(object sender, EventArgs e)
        {
            m_SystemCfg = SystemCfg.GetCfg();
            m_cmbBaudRate.Items.AddRange(new object[] { 9600, 19200, 38400, 57600, 115200 }); 
            m_cmbBaudRate.SelectedIndex = FindBaudIndex(GetCurrentPortBaudRate());
            m_btnStartDownload.Enabled = false;
            Cursor.Current = Cursors.WaitCursor; 
            ucSystem.ResetPortConfig(false);
            ucSystem.ResetBaudRateWithoutSendingTabCommands("9600", "None", "1", "8");
            ucSystem.SendUNLK();
            Cursor.Current = Cursors.Default; 


        }

        /// <summary>
        /// NSH links ask the controller for the data port's rate by socket id, but only while it is
        /// connected; ASCII and LsStuff links read it from the serial config.
        /// </summary>
        private String GetCurrentPortBaudRate()
        {
            String sBaudRate = "";

            if (FeedPages.LodestarPort.s_Config.IsType(HubComms.StreamFormat.Nsh))
            {
                NshApi.NshController nCtrl = NshApi.NshController.getController();
                if (nCtrl.isConnected)
                {
                    FeedPages.LodestarPortCfg cfg = FeedPages.LodestarPort.s_Config as FeedPages.LodestarPortCfg;                        
                    if (cfg != null)
                            sBaudRate = nCtrl.GetPortBaudRateFromDataPort(cfg.GetSocketId().ToString());
                }
            }
            else if (FeedPages.LodestarPort.s_Config.IsType(HubComms.StreamFormat.ASCII) ||
            FeedPages.LodestarPort.s_Config.IsType(HubComms.StreamFormat.LsStuff))
            {
                HubComms.ISerialConfig cfg = FeedPages.LodestarPort.s_Config as HubComms.ISerialConfig;
                if (cfg != null) sBaudRate = cfg.GetBaudRate();
            }                      
            
            // Empty when the format matches neither branch or the lookup is unavailable.
            return sBaudRate;
        }

        private void FirmwareDownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_XmodemFileTransfer != null)
            {
                m_XmodemFileTransfer.Dispose();
                m_XmodemFileTransfer = null;
            }
        }

        /// <summary>
        /// COMPLETE and FAIL stop the watchdog; RUNNING and FAIL refresh the progress display.
        /// </summary>
        private void XModemTxHandler(XModemProperties o)
        {
            switch (o.Status)
            {
                case XModemStatus.FAIL:
                    {
                        if (o.IOStream != null) o.IOStream.Close();
                        UpdateProgressBar(o.NoOfBytesTx, o.TotalNoOfBytes, o.IOStream.Name, o.Status);                      
                        m_tmLSResponseRx.Stop();
                    }
                    break;
                case XModemStatus.COMPLETE:
                    {
                        if (o.IOStream != null) o.IOStream.Close();     
                        m_tmLSResponseRx.Stop();
                    }
                    break;
                case XModemStatus.RUNNING:
                    {

                        UpdateProgressBar(o.NoOfBytesTx, o.TotalNoOfBytes, o.IOStream.Name, o.Status);     
                    }
                    break;
            }
            // Set after every status, including completion, so the watchdog counts any callback as
            // a sign of life.
            m_bLSResponseRx = true;
        }

        /// <summary>
        /// Re-invokes itself through the delegate when called off the UI thread, so the controls
        /// are updated on the thread that owns them.
        /// </summary>
        public void UpdateProgressBar(long NoOfBytesRead, long TotalNoOfBytes, string sFileName, XModemStatus xStatus)
        {
            if (this.InvokeRequired)
            {
                Invoke(new UpdateProgressBarDelegate(UpdateProgressBar),
                new object[] { NoOfBytesRead, TotalNoOfBytes,  sFileName,  xStatus });                
            }
            else
            {
                m_lblBytesTx.Text = NoOfBytesRead.ToString();
                m_lblFileSize.Text = TotalNoOfBytes.ToString();
                int iProgress = 100;

                if (TotalNoOfBytes > 0)
                {
                    // Decimal division avoids integer truncation: 512 of 2048 bytes gives 25, and
                    // a zero total skips the division and shows 100.
                    iProgress = Convert.ToInt32((((decimal)NoOfBytesRead / (decimal)TotalNoOfBytes) * 100.0m));
                }
                m_pbTx.Value = (iProgress > 100) ? 100 : iProgress;
                if (xStatus == XModemStatus.FAIL)
                {

                    if (m_bCancelByUser)
                        LogStatus("File download cancelled by the user.");
                    else
                        LogStatus("File download cancelled by the Lodestar.");

                    m_btnStartDownload.Enabled = true;
                    m_btnCancel.Text = "Done";

                }
                else if (NoOfBytesRead >= TotalNoOfBytes)
                {
                    // A finished transfer re-enables Start and turns Cancel back into Done so the
                    // session can be ended.
                    m_btnStartDownload.Enabled = true;
                    m_btnCancel.Text = "Done";
                    LogStatus(string.Format("{0} transfered successfully", m_sTxFileName));
                }
            }

        }

        /// <summary>
        /// Runs once a second; it stops itself first and restarts only while the countdown
        /// continues.
        /// </summary>
        private void m_tmClrFlash_Tick(object sender, EventArgs e)
        {
            m_tmClrFlash.Stop();

            bool bStillInBootLoader = true;

            if (!m_bClose)
            {
                // Until SystemCfg reports bootloader command mode, each tick sends an empty line;
                // the first tick that sees it escapes the bootloader and starts the countdown at
                // 9600 baud.
                if (m_SystemCfg.m_bBootLoaderCmdMode)
                {
                    Port.SetBootLoaderEscape();
                    m_bClose = true;
                    m_WaitCountSec = 0;
                    ucSystem.ResetBaudRateWithoutSendingTabCommands("9600", "None", "1", "8");

                }

                else Port.SendCmdNow("");                   
            }

            else
            {
                m_WaitCountSec++;
                // After 30 countdown ticks the label shows 90 seconds remaining.
                LogStatus(string.Format("Please wait for the Lodestar to load firmware........{0} seconds",( 120-m_WaitCountSec)));                
                // At 120 the bootloader command mode is cleared and the form closes without
                // restarting the timer.
                if (m_WaitCountSec == 120)
                {
                    bStillInBootLoader = false;
                    Port.SetBootLoaderCommandmode(false);                    
                    Close();
                }
            }
            if (bStillInBootLoader)
                m_tmClrFlash.Start();
        }

        /// <summary>
        /// A 16-second watchdog over the transfer: each tick needs at least one XModem callback
        /// since the previous tick.
        /// </summary>
        private void m_tmLSResponseRx_Tick(object sender, EventArgs e)
        {
            bool bRestart = true;

            m_tmLSResponseRx.Stop();

            // A silent interval shows the message and closes the form, so the watchdog is not
            // restarted.
            if (!m_bLSResponseRx)
            {
                StringBuilder message = new StringBuilder();
                message.AppendFormat("Connection to the Lodestar has been lost.");
                message.AppendLine();
                message.AppendFormat("Please check you connection and try again.");
                message.AppendLine();
                message.AppendFormat(" Firmware download is closing...");
                message.AppendLine();

                MessageBox.Show(message.ToString(), "No response received from the Lodestar...",
                   MessageBoxButtons.OK, MessageBoxIcon.Information);


                bRestart = false;
                Close();
            }
            // Clears the flag so the next interval must see a fresh callback.
            m_bLSResponseRx = false;

            if (bRestart) m_tmLSResponseRx.Start();
        }
    }
}
