/*
 * Saves the device's non-default settings into a text file behind a small wait dialog. Load starts
 * a 50 ms timer whose first tick opens the file, subscribes to command responses and sends the
 * listing command. Each response is appended until a bare ok reply sets bSuccess and closes the
 * form. The timer is rearmed for 45 seconds, and its next tick closes the form with bSuccess still
 * false; closing flushes the file and unsubscribes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using PageInterfaces;
using FeedPages;


namespace SystemPage
{
    public partial class ConfigurationFileManager : Form
    {
        private String m_sFilePath = "";
        
        private TextWriter m_tw;
        public bool bSuccess = false;
        /// <summary>
        /// Guards against sending the listing command twice: once it is set, any later tick takes
        /// the closing branch.
        /// </summary>
        bool m_bCmdSend = false;
        public ConfigurationFileManager(string sFilePath)
        {
            InitializeComponent();
            m_sFilePath = sFilePath;          
        }

        private ILodestar Port { get { return PageInterfaces.GenericPage.s_Port; } }


        private void ConfigurationFileManager_Load(object sender, EventArgs e)
        {
            m_lblStatus.Text = "Please wait while current lodestar settings are saved...";
            bSuccess = false;
            m_bCmdSend = false;
            m_tmSaveCfg.Start();
        }

        private void m_tmSaveCfg_Tick(object sender, EventArgs e)
        {
            m_tmSaveCfg.Stop();
            if (!string.IsNullOrEmpty(m_sFilePath) && m_bCmdSend == false)
            {
                String TempFilename = m_sFilePath;

                // Append is false, so an existing file at this path is overwritten.
                m_tw = new StreamWriter(TempFilename, false);
                LodestarPort.SubscribeToCommandResponse(LogCommandsResponseToFile);
                Port.SendCmd("sys nondefault list");
                m_bCmdSend = true;
            }
            else Close();
            // Turns the one-shot start tick into a timeout: if no ok reply has closed the form
            // within 45 seconds, the next tick closes it.
            m_tmSaveCfg.Interval = 45000;  //45 seconds timeout
            m_tmSaveCfg.Start();
        }

        private void LogCommandsResponseToFile(string sMsg)
        {
            // Invoke reruns this method on the thread that owns the form, so the writer and Close
            // are only used there.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(LogCommandsResponseToFile), new object[] { sMsg });
            }
            else
            {
                if (m_tw != null)
                {
                    // The reply that is just "ok" ends the capture with success and is not written
                    // to the file. Every other line is appended as received.
                    string sReply = sMsg.Trim();
                    if( sReply == "ok"  || sReply == "OK")
                    {
                        bSuccess = true;
                        Close();
                    }
                    else
                        m_tw.Write(sMsg);
                }
            }
        }

        private void ConfigurationFileManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_tw != null)
            {
                m_tw.Flush();
                m_tw.Close();
                m_tw.Dispose();
                m_tw = null;
            }
            // Runs on every close path, whether after ok, on timeout or with an empty path, so the
            // handler is removed each time.
            LodestarPort.UnsubscribeFromCommandResponse(LogCommandsResponseToFile);
            m_tmSaveCfg.Stop();
        }
    }
}
