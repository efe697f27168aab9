/*
 * Runs the device configuration window: a tab control whose pages each wrap a settings control,
 * plus a bottom tool strip with Apply, Refresh, a status label and a connection icon, all working
 * against one port object shared through GenericPage.s_Port. The constructor creates that port
 * before InitializeComponent, and Load then subscribes to connection, system-list, received-line
 * and command-queue events. At first only the System tab exists. The port and feature tabs are
 * built once, when a system-list notification brings a firmware string and a recognised system
 * type, and the Terminal tab is built on the first Connected notification. Apply and tab switches
 * push a page's pending changes through IWrappedPage and then send "sys save flash". Closing a
 * standalone window writes the port configuration back to the settings file.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Ixmebex.Communication;
using HubComms;
using FeedPages;
using HubConfig;
using PageInterfaces;
using Ixmebex.HubHelper;
using LsCommsPage;
using SystemPage;
using NshApi;

namespace TeldetraConsole
{
    public partial class LSConfig : Form, IErrorReport
    {
        /// <summary>
        /// Delegate type with the same parameter list as the private LogMsg below.
        /// </summary>
        private delegate void LogDelegate(string sMsg, bool bHandled);

        /// <summary>
        /// When true, the window runs inside another host. In that case the constructor skips
        /// logger and settings setup, GetPort takes LodestarPort.GetPort() rather than a new
        /// LsPortWrap, a user close only hides the form, and the connect context menu never opens.
        /// Set it before the first constructor or GetPort call, because GetPort keeps whichever
        /// port it creates first.
        /// </summary>
        public static bool s_bHosted = false;
        /// <summary>
        /// Index of the tab that was selected before the current change.
        /// tabControl1_SelectedIndexChanged reads it to find the page being left, then overwrites
        /// it. It starts at 0, which is the System tab that InitializeComponent selects.
        /// </summary>
        private int m_CurrentPageIndex;
        /// <summary>
        /// Discriminator to map a given device to appropriate port settings
        /// </summary>
        private SystemType m_eType;
        /// <summary>
        /// Indicator if Terminal tab was already initialized
        /// </summary>
        private bool m_bInitTermianlTab;
        /// <summary>
        /// Progress window shown while the command queue holds items. QueueHandler creates it on
        /// demand and sets this field back to null once the queue empties or the window has been
        /// disposed.
        /// </summary>
        private QueueProgressBarForm.fmProgress m_fmProgress;

        //Log file handling
        FileWriter m_Logger = new FileWriter();

        /// <summary>
        /// Order matters here: outside a host, the logger is configured and this form is registered
        /// as the shared reporter before settings are loaded. GetPort() then fills
        /// GenericPage.s_Port before InitializeComponent constructs ucSystem1.
        /// </summary>
        public LSConfig()
        {
            if (!s_bHosted)
            {
                // Log output goes to daily files tagged with the suffix "UI".
                m_Logger.FileType = EFileType.DailyFiles;
                m_Logger.Logging = true;
                m_Logger.Suffix = "UI";

                // From here on, page code that logs through GenericPage.s_Report
                // (ConnectionHandler among it) reaches IErrorReport.LogMsg on this form.
                GenericPage.s_Report = this;
                FileWriter.s_ErrorLogging = this;

                // The returned object is not kept; later code such as FormClosing and
                // tsmLsConfig_Click calls GetSettings() again when it needs the settings.
                Settings.GetSettings();
            }

            // The pages read GenericPage.s_Port when they load, which under Mono is before this
            // form's Load.
            GetPort();
            InitializeComponent();
        }

        #region Creating Pages
        /// <summary>
        /// Creates the Terminal tab and its control and appends the tab after every existing tab.
        /// DeclareTerminalTab and LoadTerminalTab finish the setup afterwards. ConnectionHandler
        /// guards this call with m_bInitTermianlTab, so it runs at most once for each form.
        /// </summary>
        private void InitTerminalTab()
        {
            tabTerminal = new TabPage();

            ucTerminal1 = new ucTerminal();

            tabControl1.Controls.Add(tabTerminal);
        }

        /// <summary>
        /// Creates every port and feature page and appends each one after the System tab in display
        /// order. m_eType must already be Surface or Subsea. All controls are constructed either
        /// way, but only a Surface system gets the C2 and Analog Pins tabs, so DeclareTabs and
        /// LoadTabs must test the same conditions. Example: a Subsea system ends up with System,
        /// Console, C1, E1, T1, T2, Gyro-Compass, Offsets, SD Card, Time, GPS, File Transfer and
        /// the last settings tab. Surface adds C2 after C1 and Analog Pins after Time, and shows
        /// Ethernet in place of E1.
        /// </summary>
        private void InitTabs()
        {
            tabComms = new TabPage();

            ucPortSettings1 = new ucPortSettings();

            tabCom1 = new TabPage();
            ucPortSettingsCom1 = new ucPortSettings();

            tabCom2 = new TabPage();
            ucPortSettingsCom2 = new ucPortSettings();

            tabEthernet = new TabPage();
            ucEthernet1 = new ucEthernet();

            tabT1 = new TabPage();
            ucPortSettingsT1 = new ucPortSettings();

            tabT2 = new TabPage();
            ucPortSettingsT2 = new ucPortSettings();
             
            tabTime = new TabPage();
            ucTime1 = new TimePage.ucTime();

            tabGyro = new TabPage();
            ucGyroCompass1 = new GyroCompass.ucGyroCompass();

            tabSID = new TabPage();
            ucOffsets1 = new ucOffsets();

            tabPins = new TabPage();
            ucAlogPage1 = new ALogPage.ucAlogPage();

            //V4.2 new tabs
            tabGPS = new TabPage();
            ucGPS1 = new ucGPS();

            tabSD = new TabPage();
            ucSD1 = new ucLodestarSDCard();

            tabFileTransfer = new TabPage();
            ucFileTransfer1 = new ucFileTransfer();

            tabTELDETRA = new TabPage();
            ucTELDETRA1 = new ucTELDETRA();

            // Console and C1 come straight after System on both system types.
            tabControl1.Controls.Add(tabComms);

            tabControl1.Controls.Add(tabCom1);
            // Only a Surface system shows C2; a Subsea system gets no tab for that port.
            if (m_eType == SystemType.Surface)   //Subsea port
                tabControl1.Controls.Add(tabCom2);

            tabControl1.Controls.Add(tabEthernet);
            // The text is set here and again in DeclareTabs, which is also where the Ethernet note
            // is switched on or off.
            if (m_eType == SystemType.Subsea)
                tabEthernet.Text = "E1";    //This Subsea port is really E1

            tabControl1.Controls.Add(tabT1);
            tabControl1.Controls.Add(tabT2);
            tabControl1.Controls.Add(tabGyro);
            tabControl1.Controls.Add(tabSID);
            tabControl1.Controls.Add(tabSD);
            tabControl1.Controls.Add(tabTime);
            // The analog pins page is added only for Surface, matching the conditional layout and
            // Tag steps later on.
            if (m_eType == SystemType.Surface)
                tabControl1.Controls.Add(tabPins);
            tabControl1.Controls.Add(tabGPS);
            tabControl1.Controls.Add(tabFileTransfer);
            tabControl1.Controls.Add(tabTELDETRA);

        }

        /// <summary>
        /// Lays out the Terminal tab and places ucTerminal1 in it; InitTerminalTab must already
        /// have created both. Zero padding lets the terminal fill the whole page, whereas the port
        /// pages use 3 pixels of padding.
        /// </summary>
        private void DeclareTerminalTab()
        {
            tabTerminal.SuspendLayout();
            //
            // ucTerminal1 - Terminal page
            //
            ucTerminal1.AccessibleName = "Lodestar Terminal";
            ucTerminal1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucTerminal1.Location = new System.Drawing.Point(0, 0);
            ucTerminal1.Name = "ucTerminal1";
            ucTerminal1.Size = new System.Drawing.Size(688, 340);
            ucTerminal1.TabIndex = 0;

            tabTerminal.Controls.Add(ucTerminal1);
            tabTerminal.Location = new System.Drawing.Point(4, 22);
            tabTerminal.Name = "tabTerminal";
            tabTerminal.Padding = new System.Windows.Forms.Padding(0);
            tabTerminal.Size = new System.Drawing.Size(694, 346);
            tabTerminal.TabIndex = 7;
            tabTerminal.Text = "Terminal";
            tabTerminal.UseVisualStyleBackColor = true;
            tabTerminal.ResumeLayout(false);
        }

        /// <summary>
        /// Lays out each page that InitTabs created and gives every serial-port page an
        /// nSelectedPort index. nPortOrder counts up in a fixed order: Console 0, C1 1, C2 2, T1 3,
        /// T2 4. On Subsea, C2 is skipped but the counter still advances, so T1 is 3 and T2 is 4 on
        /// both types. Each port tab's text is also appended to the port lists, so this method must
        /// run only once per form.
        /// </summary>
        private void DeclareTabs()
        {
            //Store order of identified port for mapping to index in Lodestar
            UInt16 nPortOrder = 0;

            // Layout is suspended on each page handled below and resumed near the end. The C2 and
            // Pins pages are suspended only for Surface, matching the pages that InitTabs added.
            tabComms.SuspendLayout();
            tabCom1.SuspendLayout();
            if (m_eType == SystemType.Surface)
                tabCom2.SuspendLayout();
            tabEthernet.SuspendLayout();
            tabT1.SuspendLayout();
            tabT2.SuspendLayout();
            tabTime.SuspendLayout();
            tabGyro.SuspendLayout();
            tabSID.SuspendLayout();
            if (m_eType == SystemType.Surface)
                tabPins.SuspendLayout();
            menuStrip1.SuspendLayout();
            tabGPS.SuspendLayout();
            tabSD.SuspendLayout();
            tabFileTransfer.SuspendLayout();
            tabTELDETRA.SuspendLayout();
            //
            // ucPortSettings1 - Console port
            // 
            ucPortSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucPortSettings1.Location = new System.Drawing.Point(3, 3);
            ucPortSettings1.MinimumSize = new System.Drawing.Size(515, 254);
            ucPortSettings1.Name = "ucPortSettings1";
            // Console takes index 0, and the post-increment leaves 1 for C1.
            ucPortSettings1.nSelectedPort = nPortOrder++;
            ucPortSettings1.Size = new System.Drawing.Size(688, 340);
            ucPortSettings1.TabIndex = 0;
            //
            // tabComms - Console tab
            // 
            tabComms.Controls.Add(ucPortSettings1);
            tabComms.Location = new System.Drawing.Point(4, 22);
            tabComms.Name = "tabComms";
            tabComms.Padding = new System.Windows.Forms.Padding(3);
            tabComms.Size = new System.Drawing.Size(694, 346);
            tabComms.TabIndex = 1;
            tabComms.Text = "Console";
            // The tab text doubles as the port name in both lists, so editing this text changes
            // the name listed elsewhere as well.
            uiLsPortList.AddLsPort(tabComms.Text, true);
            CommCfg.s_lsPortList.Add(tabComms.Text);
            tabComms.UseVisualStyleBackColor = true;

            //
            // ucCom1 - Lodestar port
            // 
            ucPortSettingsCom1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucPortSettingsCom1.Location = new System.Drawing.Point(3, 3);
            ucPortSettingsCom1.MinimumSize = new System.Drawing.Size(515, 254);
            ucPortSettingsCom1.Name = "ucPortSettingsCom1";
            ucPortSettingsCom1.nSelectedPort = nPortOrder++;
            // C1 always offers the full-duplex option; the later port pages offer it only on
            // Surface.
            ucPortSettingsCom1.ShowFullDuplex = true;
            ucPortSettingsCom1.Size = new System.Drawing.Size(688, 340);
            ucPortSettingsCom1.TabIndex = 0;
            //
            // tabCom1 - Lodestar tab
            // 
            tabCom1.Controls.Add(ucPortSettingsCom1);
            tabCom1.Location = new System.Drawing.Point(4, 22);
            tabCom1.Name = "tabCom1";
            tabCom1.Padding = new System.Windows.Forms.Padding(3);
            tabCom1.Size = new System.Drawing.Size(694, 346);
            tabCom1.TabIndex = 8;
            tabCom1.Text = "C1";
            uiLsPortList.AddLsPort(tabCom1.Text, true);
            CommCfg.s_lsPortList.Add(tabCom1.Text);
            tabCom1.UseVisualStyleBackColor = true;

            // On Subsea, the else branch below still uses up index 2. That keeps T1 and T2 at the
            // same indices as on a Surface system.
            if (m_eType == SystemType.Surface)   //Subsea com port
            {
                //
                // ucCom2 - Subsea C2
                // 
                ucPortSettingsCom2.Dock = System.Windows.Forms.DockStyle.Fill;
                ucPortSettingsCom2.Location = new System.Drawing.Point(3, 3);
                ucPortSettingsCom2.MinimumSize = new System.Drawing.Size(515, 254);
                ucPortSettingsCom2.Name = "ucPortSettingsCom2";
                ucPortSettingsCom2.nSelectedPort = nPortOrder++;
                ucPortSettingsCom2.ShowFullDuplex = (m_eType == SystemType.Surface);
                ucPortSettingsCom2.Size = new System.Drawing.Size(688, 340);
                ucPortSettingsCom2.TabIndex = 0;
                //
                // tabCom2 - Subsea C2
                // 
                tabCom2.Controls.Add(ucPortSettingsCom2);
                tabCom2.Location = new System.Drawing.Point(4, 22);
                tabCom2.Name = "tabCom2";
                tabCom2.Padding = new System.Windows.Forms.Padding(3);
                tabCom2.Size = new System.Drawing.Size(694, 346);
                tabCom2.TabIndex = 8;
                tabCom2.Text = "C2";
                uiLsPortList.AddLsPort(tabCom2.Text, true);
                CommCfg.s_lsPortList.Add(tabCom2.Text);
                tabCom2.UseVisualStyleBackColor = true;
            }
            else
                nPortOrder++;
            //
            // ucEthernet - Ethernet port
            // 
            ucEthernet1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucEthernet1.Location = new System.Drawing.Point(3, 3);
            ucEthernet1.MinimumSize = new System.Drawing.Size(515, 254);
            ucEthernet1.Name = "ucEthernet1";
            ucEthernet1.Size = new System.Drawing.Size(688, 340);
            ucEthernet1.TabIndex = 0;
            //
            // tabComms - Ethernet tab
            // 
            tabEthernet.Controls.Add(ucEthernet1);
            tabEthernet.Location = new System.Drawing.Point(4, 22);
            tabEthernet.Name = "tabEthernet";
            tabEthernet.Padding = new System.Windows.Forms.Padding(3);
            tabEthernet.Size = new System.Drawing.Size(694, 346);
            tabEthernet.TabIndex = 8;
            // Subsea labels this page E1 and turns on the control's note; Surface keeps the
            // Ethernet label and turns the note off.
            if (m_eType == SystemType.Subsea)
            {
                tabEthernet.Text = "E1";    //This Subsea port is really E1
                ucEthernet1.EnableNote();
            }
            else
            {
                tabEthernet.Text = "Ethernet";
                ucEthernet1.DisableNote();
            }
            tabEthernet.UseVisualStyleBackColor = true;
            // Ethernet is added to the UI port list but not to CommCfg.s_lsPortList, and it takes
            // no nSelectedPort index.
            uiLsPortList.AddLsPort(tabEthernet.Text, true);

            //
            // ucPortSettingsT1 - T1
            // 
            ucPortSettingsT1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucPortSettingsT1.Location = new System.Drawing.Point(3, 3);
            ucPortSettingsT1.MinimumSize = new System.Drawing.Size(515, 254);
            ucPortSettingsT1.Name = "ucPortSettingsT1";
            // T1 gets index 3 on both system types.
            ucPortSettingsT1.nSelectedPort = nPortOrder++;
            ucPortSettingsT1.ShowFullDuplex = (m_eType == SystemType.Surface);
            ucPortSettingsT1.Size = new System.Drawing.Size(688, 340);
            ucPortSettingsT1.TabIndex = 0;
            //
            // tabT1 - T1
            //
            tabT1.Controls.Add(ucPortSettingsT1);
            tabT1.Location = new System.Drawing.Point(4, 22);
            tabT1.Name = "tabT1";
            tabT1.Padding = new System.Windows.Forms.Padding(3);
            tabT1.Size = new System.Drawing.Size(694, 346);
            tabT1.TabIndex = 2;
            tabT1.Text = "T1";
            uiLsPortList.AddLsPort(tabT1.Text, true);
            CommCfg.s_lsPortList.Add(tabT1.Text);
            tabT1.UseVisualStyleBackColor = true;


            //
            // ucPortSettingsT2 - T2
            // 
            ucPortSettingsT2.Dock = System.Windows.Forms.DockStyle.Fill;
            ucPortSettingsT2.Location = new System.Drawing.Point(3, 3);
            ucPortSettingsT2.MinimumSize = new System.Drawing.Size(515, 254);
            ucPortSettingsT2.Name = "ucPortSettingsT2";
            // T2 gets index 4 on both system types.
            ucPortSettingsT2.nSelectedPort = nPortOrder++;
            ucPortSettingsT2.ShowFullDuplex = (m_eType == SystemType.Surface);
            ucPortSettingsT2.Size = new System.Drawing.Size(688, 340);
            ucPortSettingsT2.TabIndex = 0;
            //
            // tabT2 - T2 trasnponder
            // 
            tabT2.Controls.Add(ucPortSettingsT2);
            tabT2.Location = new System.Drawing.Point(4, 22);
            tabT2.Name = "tabT2";
            tabT2.Padding = new System.Windows.Forms.Padding(3);
            tabT2.Size = new System.Drawing.Size(694, 346);
            tabT2.TabIndex = 6;
            tabT2.Text = "T2";
            uiLsPortList.AddLsPort(tabT2.Text, true);
            CommCfg.s_lsPortList.Add(tabT2.Text);
            tabT2.UseVisualStyleBackColor = true;
            //
            // ucGyroCompass - Gyro compensation page
            // 
            ucGyroCompass1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucGyroCompass1.Location = new System.Drawing.Point(0, 0);
            ucGyroCompass1.MinimumSize = new System.Drawing.Size(544, 335);
            ucGyroCompass1.Name = "ucGyroCompass1";
            ucGyroCompass1.Size = new System.Drawing.Size(688, 340);
            ucGyroCompass1.TabIndex = 0;
            //
            // tabGyro - Gyro compensation page
            // 
            tabGyro.Controls.Add(ucGyroCompass1);
            tabGyro.Location = new System.Drawing.Point(4, 22);
            tabGyro.Name = "tabGyro";
            tabGyro.Size = new System.Drawing.Size(694, 346);
            tabGyro.TabIndex = 10;
            tabGyro.Text = "Gyro-Compass";
            tabGyro.UseVisualStyleBackColor = true;

            //
            // ucOffsets - SID offsets page
            // 
            ucOffsets1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucOffsets1.Location = new System.Drawing.Point(3, 3);
            ucOffsets1.MinimumSize = new System.Drawing.Size(559, 334);
            ucOffsets1.Name = "ucOffsets1";
            ucOffsets1.Size = new System.Drawing.Size(688, 340);
            ucOffsets1.TabIndex = 0;
            //
            // tabSID - SID offsets page
            // 
            tabSID.Controls.Add(ucOffsets1);
            tabSID.Location = new System.Drawing.Point(4, 22);
            tabSID.Name = "tabSID";
            tabSID.Padding = new System.Windows.Forms.Padding(3);
            tabSID.Size = new System.Drawing.Size(694, 346);
            tabSID.TabIndex = 3;
            tabSID.Text = "Offsets";
            tabSID.UseVisualStyleBackColor = true;

            // 
            // ucTime - Time & Location page
            // 
            ucTime1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucTime1.Location = new System.Drawing.Point(0, 0);
            ucTime1.MinimumSize = new System.Drawing.Size(544, 335);
            ucTime1.Name = "ucTime1";
            ucTime1.Size = new System.Drawing.Size(688, 340);
            ucTime1.TabIndex = 0;
            // 
            // tabTime - Time & Location page
            // 
            tabTime.Controls.Add(ucTime1);
            tabTime.Location = new System.Drawing.Point(4, 22);
            tabTime.Name = "tabTime";
            tabTime.Size = new System.Drawing.Size(694, 346);
            tabTime.TabIndex = 9;
            tabTime.Text = "Time";
            tabTime.UseVisualStyleBackColor = true;

            //
            // ucAlogPage - Analog Output (pins) page
            // 
            ucAlogPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucAlogPage1.Location = new System.Drawing.Point(3, 3);
            ucAlogPage1.MinimumSize = new System.Drawing.Size(559, 334);
            ucAlogPage1.Name = "ucAlogPage1";
            ucAlogPage1.Size = new System.Drawing.Size(688, 340);
            ucAlogPage1.TabIndex = 0;
            //
            // tabPins - Pins (Analog Output) page
            // 
            tabPins.Controls.Add(ucAlogPage1);
            tabPins.Location = new System.Drawing.Point(4, 22);
            tabPins.Name = "tabPins";
            tabPins.Padding = new System.Windows.Forms.Padding(3);
            tabPins.Size = new System.Drawing.Size(694, 346);
            tabPins.TabIndex = 5;
            tabPins.Text = "Analog Pins";
            tabPins.UseVisualStyleBackColor = true;
            //
            // ucGPS - GPS mode page
            // 
            ucGPS1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucGPS1.Location = new System.Drawing.Point(0, 0);
            ucGPS1.MinimumSize = new System.Drawing.Size(544, 335);
            ucGPS1.Name = "ucGPS1";
            ucGPS1.Size = new System.Drawing.Size(688, 340);
            ucGPS1.TabIndex = 0;
            //
            // tabGPS - GPS mode page
            // 
            tabGPS.Controls.Add(ucGPS1);
            tabGPS.Location = new System.Drawing.Point(4, 22);
            tabGPS.Name = "tabGPS";
            tabGPS.Size = new System.Drawing.Size(694, 346);
            tabGPS.TabIndex = 11;
            tabGPS.Text = "GPS";
            tabGPS.UseVisualStyleBackColor = true;
            //
            // ucSDCard - Lodestar SD card control page
            // 
            ucSD1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucSD1.Location = new System.Drawing.Point(0, 0);
            ucSD1.MinimumSize = new System.Drawing.Size(544, 335);
            ucSD1.Name = "ucSD1";
            ucSD1.Size = new System.Drawing.Size(688, 340);
            ucSD1.TabIndex = 0;
            //
            // tabSD - SD card Page
            // 
            tabSD.Controls.Add(ucSD1);
            tabSD.Location = new System.Drawing.Point(4, 22);
            tabSD.Name = "tabSD";
            tabSD.Size = new System.Drawing.Size(694, 346);
            tabSD.TabIndex = 12;
            tabSD.Text = "SD Card";
            tabSD.UseVisualStyleBackColor = true;
            //
            // ucFileTransfer - Lodestar File transfer protocol control
            // 
            ucFileTransfer1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucFileTransfer1.Location = new System.Drawing.Point(0, 0);
            ucFileTransfer1.MinimumSize = new System.Drawing.Size(544, 335);
            ucFileTransfer1.Name = "ucFileTransfer1";
            ucFileTransfer1.Size = new System.Drawing.Size(688, 340);
            ucFileTransfer1.TabIndex = 0;
            //
            // tabFileTransfer - File transfer page
            // 
            tabFileTransfer.Controls.Add(ucFileTransfer1);
            tabFileTransfer.Location = new System.Drawing.Point(4, 22);
            tabFileTransfer.Name = "tabFileTranfer";
            tabFileTransfer.Size = new System.Drawing.Size(694, 346);
            tabFileTransfer.TabIndex = 13;
            tabFileTransfer.Text = "File Transfer";
            tabFileTransfer.UseVisualStyleBackColor = true;
            //
            // ucTELDETRA - Teldetra specific options
            // 
            ucTELDETRA1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucTELDETRA1.Location = new System.Drawing.Point(0, 0);
            ucTELDETRA1.MinimumSize = new System.Drawing.Size(544, 335);
            ucTELDETRA1.Name = "ucTELDETRA1";
            ucTELDETRA1.Size = new System.Drawing.Size(688, 340);
            ucTELDETRA1.TabIndex = 0;
            // 
            // tabTELDETRA - Teldetra specific options
            // 
            tabTELDETRA.Controls.Add(ucTELDETRA1);
            tabTELDETRA.Location = new System.Drawing.Point(4, 22);
            tabTELDETRA.Name = "tabTELDETRA";
            tabTELDETRA.Size = new System.Drawing.Size(694, 346);
            tabTELDETRA.TabIndex = 14;
            tabTELDETRA.Text = "TELDETRA Settings";
            tabTELDETRA.UseVisualStyleBackColor = true;

            tabSystem.ResumeLayout(false);
            tabComms.ResumeLayout(false);
            tabCom1.ResumeLayout(false);
            if (m_eType == SystemType.Surface)
                tabCom2.ResumeLayout(false);
            tabEthernet.ResumeLayout(false);
            tabT1.ResumeLayout(false);
            tabT2.ResumeLayout(false);
            tabTime.ResumeLayout(false);
            tabGyro.ResumeLayout(false);
            tabSID.ResumeLayout(false);
            if (m_eType == SystemType.Surface)
                tabPins.ResumeLayout(false);
            //General ports to be writable
            uiLsPortList.AddLsPort("None", true);

            tabGPS.ResumeLayout(false);
            tabSD.ResumeLayout(false);
            tabFileTransfer.ResumeLayout(false);
            tabTELDETRA.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Every access goes through GetPort, so this property follows whatever GenericPage.s_Port
        /// currently holds.
        /// </summary>
        private PageInterfaces.ILodestar Port
        {
            get
            {
                return GetPort();
            }
        }

        /// <summary>
        /// Lazily fills GenericPage.s_Port, the one port object every page uses. Hosted mode takes
        /// the host's LodestarPort.GetPort(); standalone mode takes a new LsPortWrap. Once the
        /// field is set, later calls return that same object, so changing s_bHosted afterwards has
        /// no effect. The method is static so the constructor can call it before
        /// InitializeComponent runs.
        /// </summary>
        public static ILodestar GetPort()
        {
            if (GenericPage.s_Port == null)
            {
                if (s_bHosted)
                    GenericPage.s_Port = LodestarPort.GetPort();
                else
                    GenericPage.s_Port = new LsPortWrap();
            }
            return GenericPage.s_Port;
        }

        /// <summary>
        /// In a host, a user close is turned into Hide, so the form and its subscriptions remain
        /// for the host to show again; other close reasons go ahead. A standalone window first
        /// turns echo back on for our port and forces escape before disconnecting. It then
        /// disconnects the NSH controller if that is connected, copies LodestarPort.s_Config into
        /// the settings and saves them.
        /// </summary>
        private void LSConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && s_bHosted)
            {
                e.Cancel = true;
                Hide();
            }

            if (!s_bHosted)
            {
                if (Port != null && Port.GetStatus() == ConnectionStatus.Connected)
                {
                    //If C1 connected Disable echo earlier to prevent working nsh messages and its echo confusing ExplorerUI
                    SystemCfg cfg = SystemCfg.GetCfg();
                    if (cfg != null)
                    {
                        // An empty command goes out before the echo change, just as
                        // ConnectionHandler sends one right after connecting.
                        Port.SendCmdNow("");
                        // Undoes the "echo 0" that SystemChangedHandler sent when the tabs were
                        // built. ConvertOurPort supplies the port name used in op commands.
                        Port.SendCmdNow(String.Format("op {0} echo 1", cfg.ConvertOurPort()));
                    }

                    //Allow clean detaching embiggened with NSH header - catch scenario when in file transfer in text mode
                    Port.SetForceEscape(true);
                    Port.Disconnect();
                }
                var nshController = NshController.getController();
                if (nshController.isConnected)
                {
                    nshController.Disconnect();
                }
                // Settings are saved on every standalone close, whether or not a connection was
                // open.
                var settings = Settings.GetSettings();
                settings.m_LsPort = LodestarPort.s_Config;
                settings.SaveXml(null);

                // Only the standalone path passes the event on to the base Form's OnClosing.
                base.OnClosing(e);
            }
        }

        #region Control Button Events
        /// <summary>
        /// Acts only on the selected tab, and only when its IWrappedPage reports IsApplyValid. It
        /// calls Apply, then Reset on the same page, then sends "sys save flash" through the shared
        /// port. A tab whose Tag is empty or not an IWrappedPage ignores the button.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            TabPage page = tabControl1.SelectedTab;
            if (page != null)
            {
                IWrappedPage fm = page.Tag as IWrappedPage;
                if (fm != null && fm.IsApplyValid())
                {
                    fm.Apply();
                    fm.Reset();
                    GetPort().SendCmd("sys save flash");
                }
            }
        }

        /// <summary>
        /// Links the System tab to its control. Outside the designer it also subscribes to port
        /// changes and connection state, sizes the status label and puts the port description in
        /// the icon tooltip. A standalone window gets back the minimise box and taskbar entry that
        /// InitializeComponent turned off. The system-list and received-line subscriptions are made
        /// in all cases; queue events are wired only when the shared port is a CommandQueue.
        /// </summary>
        private void LSConfig_Load(object sender, EventArgs e)
        {
            // The constructor already created the port, so this normally stores the same object
            // back into the field.
            GenericPage.s_Port = GetPort();

            // The Tag holds the page control; Apply, Refresh and tab switching all find the
            // IWrappedPage through it.
            tabSystem.Tag = ucSystem1;
            ucSystem1.Enabled = true;
            if (!DesignMode && Enabled)
            {
                //Subscribe to get notifications whenever port setting changes
                ucSystem.SubscribeToNewPort(new GenericPage.PropertyChangedHandler(NewPortEv));
                Port.SubscribeToConnection(ConnectionHandler);
                PlaceStatus();
                tsbLsConnect.ToolTipText = Port.ToString();

                if (!s_bHosted)
                {
                    MinimizeBox = true;
                    ShowInTaskbar = true;
                }
            }
            // Every tab other than System and Terminal is built from this handler, once the device
            // reports its system type.
            SystemCfg.SubscribeToListChanged(new GenericPage.PropertyChangedHandler(SystemChangedHandler));
            //All information will be displayed in Explorer UI
            LodestarCfg.SubscribeToReceiveLine(new GenericPage.ReceiveLine(AddLineHandler));

            //Force queue to subscribe to message updates
            CommandQueue queue = Port as CommandQueue;
            if (queue != null)
            {
                queue.SubscribeToQueueState(new CommandQueue.QueueStateDelegate(QueueHandler));
                queue.SubscribeToMsgDescription(new CommandQueue.CommandResponse(MsgDescriptionHandler));
            }
        }

        /// <summary>
        /// Calls from other threads are re-run on the UI thread with Invoke, so the caller blocks
        /// until the label has been updated.
        /// </summary>
        private void MsgDescriptionHandler(string sMsg)
        {
            if (InvokeRequired)
            {
                Invoke(new CommandQueue.CommandResponse(MsgDescriptionHandler), new object[] { sMsg });
                return;
            }

            tssStatusText.Text = sMsg;
        }

        /// <summary>
        /// Process model for queue highlight
        /// </summary>
        private void QueueHandler(int nLen)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CommandQueue.QueueStateDelegate(QueueHandler), new object[] { nLen });
                return;
            }

            // Creates the window on first use. Example: nLen 3 sets nQueueCount to 3 and shows the
            // window. A later nLen of 0 sets the count to 0, closes and disposes the window and
            // clears the field, so the next non-empty queue creates a new one.
            if (m_fmProgress == null)
            {
                m_fmProgress = new QueueProgressBarForm.fmProgress();
            }

            //Close when queue has been sucessfully served
            if (nLen < 1)
            {
                m_fmProgress.nQueueCount = 0;
                m_fmProgress.Close();
                m_fmProgress.Dispose();
                m_fmProgress = null;
            }
            else if (m_fmProgress != null)
            {
                // A window the user has already closed is disposed. In that case the field is
                // cleared instead of showing it, and the next call creates a fresh window.
                m_fmProgress.nQueueCount = nLen;
                //Useful to check if closing
                if (!m_fmProgress.IsDisposed)
                    m_fmProgress.Show();
                else
                    m_fmProgress = null;
            }
        }

        /// <summary>
        /// Ideally clear progress if connection lost to hide queued items
        /// </summary>
        private void ClearProgress()
        {
            //Close when queue has been sucessfully served
            if (m_fmProgress != null)
            {
                // Unlike an empty queue in QueueHandler, this only hides the window and keeps it
                // for reuse; ConnectionHandler calls it on disconnect.
                m_fmProgress.nQueueCount = 0;
                m_fmProgress.Hide();
            }
        }

        /// <summary>
        /// LodestarCfg notification when any message has been received
        /// </summary>
        /// <param name="sMsg">Last received line</param>
        private void AddLineHandler(string sMsg)
        {
            if (InvokeRequired)
            {
                Invoke(new GenericPage.ReceiveLine(AddLineHandler), new object[] { sMsg });
                return;
            }

            // Every received line is logged. Only lines that start with INFO: or ERROR: also reach
            // the status label: "ERROR: bad value" is shown there, while "OK" is only logged.
            LogMsg(String.Format("Received: '{0}'", sMsg), false);

            //messages might be concatenated
            if (sMsg.StartsWith("INFO:") || sMsg.StartsWith("ERROR:"))
            {
                //Display message in the status bar
                tssStatusText.Text = sMsg;
            }
        }

        /// <summary>
        /// Sets the system type once per form from SystemCfg and builds the tabs for it. It acts
        /// only while m_eType is still 0 and a firmware string is present, and it warns the user
        /// when IsFirmwareCompatible fails. "SURFACE", or any type containing "UNKNOWN", becomes
        /// Surface, and "SUBSEA" becomes Subsea. Any other type returns without building anything,
        /// leaving a later notification free to try again.
        /// </summary>
        private void SystemChangedHandler()
        {
            if (InvokeRequired)
            {
                // The handler takes no arguments, so it is simply re-run on the UI thread.
                Invoke(new GenericPage.PropertyChangedHandler(SystemChangedHandler));
                return;
            }

            SystemCfg cfg = SystemCfg.GetCfg();
            if (m_eType == 0 && !string.IsNullOrEmpty(cfg.m_sFirmware))       //It means it only must be detect ones during Ls-UI session
            {
                //Checking firmware - feature all message combine, 692
                if (!cfg.IsFirmwareCompatible())
                {
                    MessageBox.Show("This version of software is incompatible with Lodestar firmware versions earlier than 2.03.00.692.\r\nUsing this version with the firmware installed in the attached Lodestar will have unpredictable consequences.\r\nPlease contact Ixmebex for further information.",
                                    "Lodestar Firmware " + cfg.m_sFirmware, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                //V04.02.xx - X10L type == UNKNOWN from firmware, on measured input T1 {Subsea; C1; C2} and T2 {Subsea; S1; S2} T1 {Ethernet; C1; C2} and T2 {Ethernet; S1; S2}
                if (cfg.m_sType == "SURFACE" || cfg.m_sType.Contains("UNKNOWN")) //Types in L-UI are different from V03.xx. GND == SURFACE or UNKNOWN - even if only Lodestar connected - add port s4
                    m_eType = SystemType.Surface;
                else if (cfg.m_sType == "SUBSEA")   //Console port is disabled ones highlighted
                    m_eType = SystemType.Subsea;
                else    //Combined or No Type
                    return;     //Empty type means non-yet selected

                //Loading pages based on System stats - STart with Supression of echo
                Port.SendCmd(String.Format("op {0} echo 0", cfg.ConvertOurPort()));
                // These three calls must run in this order: create the pages, lay them out, then
                // link Tags and set the enabled state.
                InitTabs();
                DeclareTabs();
                LoadTabs();
            }
        }

        /// <summary>
        /// Links the Terminal tab to its control and starts the control disabled; tab switching
        /// enables it when the tab is selected.
        /// </summary>
        private void LoadTerminalTab()
        {
            tabTerminal.Tag = ucTerminal1;
            ucTerminal1.Enabled = false;
        }

        /// <summary>
        /// Points each new tab's Tag at its page control, which Apply, Refresh and tab switching
        /// rely on. Every page starts disabled, and tab switching then enables the page being
        /// entered and disables the one being left. At run time the Console page is the exception:
        /// it is enabled even though System is still the selected tab.
        /// </summary>
        private void LoadTabs()
        {
            tabComms.Tag = ucPortSettings1;
            ucPortSettings1.Enabled = false;

            tabCom1.Tag = ucPortSettingsCom1;
            ucPortSettingsCom1.Enabled = false;
            if (m_eType == SystemType.Surface)  //Subsea port
            {
                tabCom2.Tag = ucPortSettingsCom2;
                ucPortSettingsCom2.Enabled = false;
            }

            tabEthernet.Tag = ucEthernet1;
            ucEthernet1.Enabled = false;

            tabT1.Tag = ucPortSettingsT1;
            ucPortSettingsT1.Enabled = false;

            tabSID.Tag = ucOffsets1;
            ucOffsets1.Enabled = false;

            tabGyro.Tag = ucGyroCompass1;
            ucGyroCompass1.Enabled = false;

            tabT2.Tag = ucPortSettingsT2;
            ucPortSettingsT2.Enabled = false;

            if (m_eType == SystemType.Surface)
            {
                tabPins.Tag = ucAlogPage1;
                ucAlogPage1.Enabled = false;
            }

            tabTime.Tag = ucTime1;
            ucTime1.Enabled = false;

            //Prevent resources being consumed while in Design mode
            if (!DesignMode && Enabled)
            {
                //Start with settings of Com1 for Gnd and Adp
                ucPortSettings1.Enabled = true;
            }

            tabGPS.Tag = ucGPS1;
            ucGPS1.Enabled = false;

            tabSD.Tag = ucSD1;
            ucSD1.Enabled = false;

            tabFileTransfer.Tag = ucFileTransfer1;
            ucFileTransfer1.Enabled = false;

            tabTELDETRA.Tag = ucTELDETRA1;
            ucTELDETRA1.Enabled = false;
        }

        /// <summary>
        /// Moves the connection subscription onto whatever GenericPage.s_Port now holds.
        /// Unsubscribing first keeps ConnectionHandler from being registered twice when the port
        /// object has not changed.
        /// </summary>
        private void NewPortEv()
        {
            GenericPage.s_Port.UnsubscribeToConnection(ConnectionHandler);

            GenericPage.s_Port.SubscribeToConnection(ConnectionHandler);

        }

        /// <summary>
        /// Connection state handler - 
        /// </summary>
        /// <param name="conn"></param>
        protected void ConnectionHandler(ConnectionStatus conn)
        {
            // BeginInvoke is used here, unlike the other handlers, so the notifying thread queues
            // the update and does not wait for the UI.
            if (InvokeRequired)
            {
                BeginInvoke(new ConnectionStatusEvent(ConnectionHandler), new object[] { conn });
                return;
            }

            GenericPage.s_Report.LogMsg(String.Format("Terminal - LodestarCmd Port: {0}", (conn).ToString()));
            // Image indices follow the keys set in InitializeComponent: 0 red for Disconnected, 1
            // amber for Connecting, 2 green for Connected. Other states, or an empty image list,
            // leave the icon and the status text unchanged.
            if (ilConnectionState.Images.Count > 0)
            {
                if (conn == ConnectionStatus.Disconnected)
                {
                    tsbLsConnect.Image = ilConnectionState.Images[0];
                    MsgDescriptionHandler(String.Format("Connection not established, port may be already in use."));
                    ClearProgress();
                }
                else if (conn == ConnectionStatus.Connecting)
                {
                    tsbLsConnect.Image = ilConnectionState.Images[1];
                    MsgDescriptionHandler(String.Format("Connecting..."));
                }
                else if (conn == ConnectionStatus.Connected)
                {
                    tsbLsConnect.Image = ilConnectionState.Images[2];
                    MsgDescriptionHandler(String.Format("Connected"));

                    //Send new line to read remnant from potential file transfer
                    if (GenericPage.s_Port != null)
                    {
                        GenericPage.s_Port.SendCmdNow("");
                        GenericPage.s_Port.SetForceEscape(true);
                    }

                    //Should greyed instead of Failing  LSConfigV401-DBG-32 - TELDETRA03-Queued-PacketMask-FileNotDisplayed.lst
                    if (!m_bInitTermianlTab)
                    {
                        // The Terminal tab is built on the first Connected event only and then
                        // kept across later reconnects.
                        InitTerminalTab();
                        DeclareTerminalTab();
                        LoadTerminalTab();
                        m_bInitTermianlTab = true;

                    }
                    // Each Connected event also resets the selected page, the same step the
                    // Refresh button performs.
                    ResetCurrentTab();
                }
            }
        }
        #endregion

        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetCurrentTab();
        }

        /// <summary>
        /// Calls Reset on the selected tab's IWrappedPage. A tab whose Tag is empty or not an
        /// IWrappedPage is left alone.
        /// </summary>
        private void ResetCurrentTab()
        {
            TabPage page = tabControl1.SelectedTab;
            if (page != null)
            {
                IWrappedPage fm = page.Tag as IWrappedPage;
                if (fm != null)
                    fm.Reset();
            }
        }

        #region ErrorLogging

        #region IErrorReport

        void IErrorReport.Report(byte[] bMsg)
        {
            // Raw bytes from other components go straight to the log file, bypassing LogMsg.
            m_Logger.Write(bMsg);
        }

        /// <summary>
        /// Log timestamped message
        /// </summary>
        /// <param name="sMsg"></param>
        void IErrorReport.LogMsg(string sMsg)
        {
            // Routes through the private LogMsg with bHandled set to false, so the message is
            // always written.
            LogMsg(sMsg, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tg"></param>
        void IErrorReport.SendAlarm(Telegram tg)
        {
            ASCIIEncoding ae = new ASCIIEncoding();
            string sPacket = ae.GetString(tg.Packet);
            // The whole telegram is passed to the alarm page's handler.
            AlarmPage.AlarmHandler.SendAlarm(tg);
        }
        #endregion

        /// <summary>
        /// Common logging method to centrally handle any UI that needs updating
        /// </summary>
        /// <param name="sMsg">Initial message to log</param>
        private void LogMsg(string sMsg, bool bHandled)
        {
            // When bHandled is true, the caller has already dealt with the message and nothing is
            // written. When false, the message is encoded as ASCII and written, so any character
            // outside ASCII becomes '?'.
            if (!bHandled)
            {
                //Currently just writing to file
                ASCIIEncoding ascii = new ASCIIEncoding();
                byte[] bMsg = ascii.GetBytes(sMsg);

                m_Logger.Write(bMsg);
            }
        }
        #endregion

        private void toolStrip1_Resize(object sender, EventArgs e)
        {
            // Keeps the status label sized to the tool strip each time the strip changes size.
            PlaceStatus();
        }

        /// <summary>
        /// The strip lays out right to left, so the status label fills the gap between the
        /// connection icon and the separator. Example: a separator left edge of 300 and an icon
        /// width of 23 give a label width of 300 - 23 - 10 = 267.
        /// </summary>
        private void PlaceStatus()
        {
            int right_edge = tsSepRight.Bounds.Left;
            int img_width = tsbLsConnect.Width;
            tssStatusText.Width = right_edge - img_width - 10;
        }

        private void tsbLsConnect_Click(object sender, EventArgs e)
        {
            // Opens the menu at the centre of the icon, in the tool strip's coordinates. Example:
            // bounds at (5, 2) with size 23 by 37 give the point (16, 20).
            int image_loc_x = tsbLsConnect.Bounds.Location.X + tsbLsConnect.Width / 2;
            int image_loc_y = tsbLsConnect.Bounds.Location.Y + tsbLsConnect.Height / 2;
            cMenuLsConnect.Show(tsbLsConnect.Owner, new Point(image_loc_x, image_loc_y));
        }

        private void tsbLsConnect_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is rebuilt on each hover from the shared port's ToString, so it reflects
            // port changes made after Load.
            tsbLsConnect.ToolTipText = GenericPage.s_Port.ToString();
        }

        /// <summary>
        /// In a host the menu never opens. Otherwise the first item is relabelled from the current
        /// status, and Connecting counts as connected, so it offers Disconnect.
        /// </summary>
        private void cMenuLsConnect_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Does not support at runtime - only if not embiggened
            if (s_bHosted)
            {
                e.Cancel = true;
                return;
            }
            else
                e.Cancel = false;

            ConnectionStatus conn = GenericPage.s_Port.GetStatus();

            //Update text based on connection status
            if (conn == ConnectionStatus.Connected || conn == ConnectionStatus.Connecting)
                tsmConnect.Text = "Disconnect";
            else
                tsmConnect.Text = "Connect";
        }

        /// <summary>
        /// Opens the port dialog with the current configuration and port. On OK, the new
        /// configuration is stored in both the settings object and LodestarPort.s_Config, and the
        /// shared port resets its connection; any other result changes nothing. The settings are
        /// only written to disk later, when a standalone window closes.
        /// </summary>
        private void tsmLsConfig_Click(object sender, EventArgs e)
        {
            fmPortConfig fmPort = new fmPortConfig();

            fmPort.m_PortCfg = LodestarPort.s_Config;
            fmPort.m_CurrentPort = GenericPage.s_Port;
            if (fmPort.ShowDialog() == DialogResult.OK)
            {
                Settings settings = Settings.GetSettings();
                settings.m_LsPort = fmPort.m_NewPortCfg;
                LodestarPort.s_Config = settings.m_LsPort;
                GenericPage.s_Port.ResetConnection();
            }
        }

        /// <summary>
        /// Toggles the shared port: Connected or Connecting disconnects, and any other state
        /// connects.
        /// </summary>
        private void tsmConnect_Click(object sender, EventArgs e)
        {
            ConnectionStatus status = GenericPage.s_Port.GetStatus();

            if (status == ConnectionStatus.Connected || status == ConnectionStatus.Connecting) //Switch off conn
            {
                GenericPage.s_Port.Disconnect();
            }
            else
            {
                GenericPage.s_Port.Connect();
            }
        }

        /// <summary>
        /// Handles leaving the previous tab. If that page has valid pending changes, Yes applies
        /// them and saves to flash, No discards them, and Cancel goes back. Cancel re-selects the
        /// old index, which raises this event again; in that nested call the index already equals
        /// m_CurrentPageIndex, so nothing more happens. The outer call then sees the same equality
        /// and skips the enable swap. When the move stands, the old page's control is disabled, the
        /// new one is enabled, and it is reset.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage page = tabControl1.TabPages[m_CurrentPageIndex];
            if (page != null && m_CurrentPageIndex != tabControl1.SelectedIndex)
            {
                IWrappedPage fm = page.Tag as IWrappedPage;

                if (fm != null && fm.IsApplyValid())
                {
                    switch (MessageBox.Show("There are Unsaved Changes - do you wish to send the changes to Lodestar?", page.Text, MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.Yes:
                            fm.Apply();
                            GetPort().SendCmd("sys save flash");
                            break;

                        case DialogResult.Cancel:
                            //Return to the original page
                            tabControl1.SelectedIndex = m_CurrentPageIndex;
                            break;
                        case DialogResult.No:
                            fm.CancelChanges();
                            break;
                    }
                }

                //Moved to siubsequent connecion state change
                if (m_CurrentPageIndex != tabControl1.SelectedIndex)
                {
                    UserControl ctrl = page.Tag as UserControl;
                    if (ctrl != null)
                        ctrl.Enabled = false;       //Should be optimised for sub-tabs

                    // SelectedTab is now the newly chosen page, and its control is enabled before
                    // ResetCurrentTab runs on it.
                    ctrl = tabControl1.SelectedTab.Tag as UserControl;
                    if (ctrl != null)
                        ctrl.Enabled = true;

                    ResetCurrentTab();
                }
            }

            m_CurrentPageIndex = tabControl1.SelectedIndex;
        }

        /// <summary>
        /// Runs the same unsaved-changes prompt as tab switching for the page at
        /// m_CurrentPageIndex. Cancel re-selects that page and returns at once.
        /// </summary>
        private void CheckForChanges()
        {
            TabPage page = tabControl1.TabPages[m_CurrentPageIndex];       //Check current page by default
            if (page != null)
            {
                IWrappedPage fm = page.Tag as IWrappedPage;

                if (fm != null && fm.IsApplyValid())
                {
                    switch (MessageBox.Show("There are Unsaved Changes - do you wish to send the changes to Lodestar?", page.Text, MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.Yes:
                            fm.Apply();
                            GetPort().SendCmd("sys save flash");
                            break;

                        case DialogResult.Cancel:
                            //Return to the original page
                            tabControl1.SelectedIndex = m_CurrentPageIndex;
                            return;
                        case DialogResult.No:
                            fm.CancelChanges();
                            break;
                    }
                }
            }
        }


        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new splash screen is created on each click and shown modally as the About box.
            SplashScreenForm ssf = new SplashScreenForm();
            ssf.ShowDialog();
        }
    }
}
