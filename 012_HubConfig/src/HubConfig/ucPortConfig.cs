/*
 * Provides a WinForms control that chooses how to reach the device: over a serial port, or over a
 * TCP socket with an optional NSH path. It can also auto-detect serial settings that work.
 * Settings flow from an IPortConfig into fields (PopulateSerial, PopulateNetClient), then into the
 * controls (PopulateDisplay), and back out through CollectSettings and GetNewConfig into a
 * PortConfig for HubConfigMain.CreateStream. Auto detection is a state machine held in m_eState.
 * The Auto Detect click opens a connection, connection and data callbacks move the state, and each
 * m_WatchDog tick acts on it, trying m_PortSettingsList entries from the front until the device
 * reports matching settings or attempts run out. NSH controls work through a shared NshController
 * and its connected and changed subscriptions.
 */
using Ixmebex.HubHelper;
using NshApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Ixmebex.Communication;
using HubComms;
using PageInterfaces;
using A5Wrapper;

namespace HubConfig
{
	public class ucPortConfig : UserControl
	{
		/// <summary>
		/// Set by the host before PortCfg is assigned, since PopulateDisplay loads it into
		/// cmbPortList and GetNewConfig indexes it with m_nSerialId; array order and combo order
		/// must therefore match.
		/// </summary>
		public string[] sPortList;
		/// <summary>
		/// Built in the constructor from PortSettings.Baudrates(0); it fills both cmbBaud and
		/// cmbNshPortBaud, and GetNewConfig indexes it with m_nBaudId.
		/// </summary>
		public string[] sBaudList;
		/// <summary>
		/// Serial ports reported by the NshController, refreshed in NshActionChanged; positions in
		/// cmbNshPort map one to one onto this list.
		/// </summary>
		public List<NshPort> sNshPortList;

		/// <summary>
		/// Configuration last handed in through PortCfg; IsChangedAndValid compares the controls
		/// against it, and unchecking NSH restores the address and socket from it.
		/// </summary>
		private IPortConfig m_PortCfg = null;
		/// <summary>
		/// Stream used only for auto detection; OpenConnection replaces it on every attempt and
		/// CloseConnection detaches its callbacks.
		/// </summary>
		private Connection m_Connection = null;

		/// <summary>
		/// 0 means serial and any other value means network, mirroring the selected tab index
		/// copied in CollectSettings.
		/// </summary>
		private int m_nCommTypeId = 0;
		private int m_nSerialId = 0;
		private int m_nParity = 0;
		private int m_nStopBits = 0;

		/// <summary>
		/// Current auto-detect step. ConnectionStateHandler, FireProcessResponse and SetParams
		/// write it, and m_WatchDog_Tick reads it and advances it.
		/// </summary>
		private AutoDetectState m_eState = AutoDetectState.eNONE;
		/// <summary>
		/// Candidate position in m_PortSettingsList, taken from FindCurrentPortIndex: 0 (the list
		/// head) for serial or NSH, and -1 for a plain network socket, where no settings list is
		/// walked.
		/// </summary>
		private int m_nPortIndex = 0;
		private int m_nOriginalPortIndex;

		/// <summary>
		/// Counts watchdog ticks without a reply after a "port" or "op ... list" command; the
		/// second silent tick ends detection as failed.
		/// </summary>
		private int m_dNoReplyCount = 0;
		private int m_nNshParity;
		private int m_nNshStopBits;
		private NshController m_nshCtrl;
		private int m_nNshPortId;

		private bool m_bNsh;
		private bool m_bShowSerial = false;
		private bool m_bShowAdvanced = false;
		private bool m_bShowNSH = false;
		/// <summary>
		/// Cleared when NSH is checked, so the first cmbNshPort selection is processed even if its
		/// index already equals m_nNshPortId; set again once that selection has been applied, which
		/// stops repeated handling of the same index.
		/// </summary>
		private bool bNshPortFirstEntry;

		/// <summary>
		/// Multicast callback that receives a status text and a please-wait flag; FireStatusInfo
		/// invokes it.
		/// </summary>
		private Action<string, bool> m_actStatusChanged;

		/// <summary>
		/// Framing bytes used by SendBytes in multiplexed mode; any DLE value inside a frame is
		/// sent twice, so only DLE STX and DLE ETX mark frame boundaries.
		/// </summary>
		protected const int TF_DLE = 16;
		protected const int TF_STX = 2;
		protected const int TF_ETX = 3;

		/// <summary>
		/// Counts fallback attempts for plain network detection: 0 means the non-multiplexed retry
		/// has not been tried yet.
		/// </summary>
		private int nNetCounter;

		private System.ComponentModel.IContainer components = null;
		private TabControl tcConnection;
		private TabPage tabPage1;
		private ComboBox cmbBaud;
		private Label label4;
		private Label label2;
		private ComboBox cmbPortList;
		private TabPage tabPage2;
		private CheckBox cbNsh;
		private Label label1;
		private Label label3;
		private TextBox tbSocketId;
		private TextBox tbIpAddress;
		private Label lblStopBits;
		private ComboBox cmbStop;
		private Label lblParity;
		private ComboBox cmbParity;
		private Label lblDataBits;
		private ComboBox cmbDataBits;
		private GroupBox grpNshConfig;
		private ComboBox cmbNshPortBaud;
		private Label label6;
		private ComboBox cmbNshPort;
		private Label label5;
		private CheckBox chbConfigNshBaud;
		private CheckBox chbPower;
		private CheckBox m_chbNshDataBits;
		private CheckBox m_chbNshStopBits;
		private CheckBox m_chbNshParity;
		private ComboBox m_cmbNshDataBits;
		private ComboBox m_cmbNshStopBits;
		private ComboBox m_cmbNshParity;
		private Label label9;
		private Label label8;
		private Label label7;
		private Button m_btnAutoFind;
		private System.Windows.Forms.Timer m_WatchDog;

		/// <summary>
		/// Multiplex choice actually used for the stream format, for receiving and for sending.
		/// Only CollectSettings copies it from m_bMultiplex, so a change to m_bMultiplex takes
		/// effect at the next GetNewConfig.
		/// </summary>
		private bool m_nCfgMultiplex { get; set; }

		/// <summary>
		/// Redraws only when the value actually changes.
		/// </summary>
		public bool ShowFullSerial
		{
			get { return m_bShowSerial; }
			set
			{
				if (m_bShowSerial != value)
				{
					m_bShowSerial = value;
					UpdateDisplay();
				}
			}
		}

		/// <summary>
		/// Stores the flag only; unlike the other Show properties, it triggers no redraw.
		/// </summary>
		public bool ShowAdvanced
		{
			get { return m_bShowAdvanced; }
			set { m_bShowAdvanced = value; }
		}

		public bool EnableBaud
		{
			get { return m_bEnableBaud; }
			set
			{
				if (m_bEnableBaud != value)
				{
					m_bEnableBaud = value;
					UpdateDisplay();
				}
			}
		}

		public bool ShowNSHConnection
		{
			get { return m_bShowNSH; }
			set
			{
				if (m_bShowNSH != value)
				{
					m_bShowNSH = value;
					UpdateDisplay();
				}
			}
		}
	
		public StreamFormat BaseFormat
		{
			get { return m_sfBaseFormat; }
			set { m_sfBaseFormat = value; }
		}

		/// <summary>
		/// Write-only; assigning it refills every control at once, so sPortList and the other field
		/// values should already be set.
		/// </summary>
		public IPortConfig PortCfg
		{
			set
			{
				m_PortCfg = value;
				PopulateDisplay();
			}
		}

		public int CommType
		{
			get { return m_nCommTypeId; }
			set { m_nCommTypeId = value; }
		}

		public int SerialId
		{
			get { return m_nSerialId; }
			set { m_nSerialId = value; }
		}

		/// <summary>
		/// These Id properties hold combo indexes, not the displayed values; -1 means nothing was
		/// selected.
		/// </summary>
		public int BaudId
		{
			get { return m_nBaudId; }
			set { m_nBaudId = value; }
		}

		public int DataBitsId
		{
			get { return m_nDataBits; }
			set { m_nDataBits = value; }
		}


		public int ParityId
		{
			get { return m_nParity; }
			set { m_nParity = value; }
		}

		public int StopBits
		{
			get { return m_nStopBits; }
			set { m_nStopBits = value; }
		}

		public string sIpAddress
		{
			get { return m_sIpAddress; }
			set { m_sIpAddress = value; }
		}

		public string sSocket
		{
			get { return m_sSocket; }
			set { m_sSocket = value; }
		}

		public bool bNsh
		{
			get { return m_bNsh; }
			set { m_bNsh = value; }
		}

		/// <summary>
		/// Reads the live combo selection, so an item must be selected.
		/// </summary>
		public string sSerialParity
		{
			get
			{
				return cmbParity.SelectedItem.ToString(); 
			}
		}

		public string sSerialDataBits
		{
			get 
			{ 
				return cmbDataBits.SelectedItem.ToString(); 
			}
		}

		public string sSerialStopBits
		{
			get 
			{ 
				return cmbStop.SelectedItem.ToString(); 
			}
		}

		/// <summary>
		/// Shared static port from GenericPage; auto detection disconnects it before probing so the
		/// same device link is free.
		/// </summary>
		private ILodestar Port
		{
			get { return GenericPage.s_Port; }
		}

		private string m_sIpAddress = "";
		private string m_sSocket = "";
		private int m_nBaudId = 3;
		/// <summary>
		/// Index 1 selects "8" from the {"7", "8"} items of cmbDataBits.
		/// </summary>
		private int m_nDataBits = 1;
		/// <summary>
		/// Response patterns checked in order by FireProcessResponse, which stops at the first
		/// pattern that matches; the order of InitPort and InitSerialResp therefore sets the
		/// precedence.
		/// </summary>
		protected List<CommandSet> m_RegEx = new List<PageInterfaces.CommandSet>();
		
		/// <summary>
		/// Port number the device reports for its own command port, with " NET TCP" appended for
		/// network ports; SetParams compares it with the PortNo of an op list reply.
		/// </summary>
		private string m_sThisPort = string.Empty;
		/// <summary>
		/// Multiplex flag of the current candidate; plain network detection starts with true and
		/// falls back to false.
		/// </summary>
		private bool m_bMultiplex = true;

		/// <summary>
		/// Decodes the byte-stuffed stream in multiplexed mode; ucPortConfig_Load sets its one-byte
		/// checksum and subscribes ReceiveTg.
		/// </summary>
		protected ParseByteStream m_Parser = new ParseByteStream();

		private int m_nNshBaudId = 4;
		private int m_nNshDataBits = 1;
		private StreamFormat m_sfBaseFormat = StreamFormat.ASCII;
		
		private string m_sDefaultIp = "192.168.179.50";
		private int m_nDefaultSocket = 4000;
		private bool m_bEnableBaud = true;
		/// <summary>
		/// Candidate serial settings for auto detection, consumed from the front: the head entry is
		/// always the one being tried.
		/// </summary>
		private List<SerialPortSettings> m_PortSettingsList = new List<SerialPortSettings>();

		/// <summary>
		/// Received text that does not yet end in a newline or prompt; OpenConnection clears it for
		/// every attempt.
		/// </summary>
		private string m_sBuffer = string.Empty;

		/// <summary>
		/// Sent after c_bEsc in non-multiplexed mode to get a command-line reply.
		/// </summary>
		protected byte[] c_bCmd = new byte[] { 0x10, 0x63, 0x6D, 0x64, 0x0D, 0x0A };
		/// <summary>
		/// Escape byte sent first in both modes before the command that prompts a reply.
		/// </summary>
		protected byte[] c_bEsc = new byte[] { 0x1B };
		//Empty 6 byte timestamp
		protected byte[] m_EmptyTimestamp = new byte[6];

		/// <summary>
		/// Builds sBaudList by position from PortSettings.Baudrates(0), where the loop variable
		/// only drives the count. It then obtains the controller from NshController.getController
		/// and registers the response patterns before any connection can deliver data.
		/// </summary>
		public ucPortConfig()
		{
			int i = 0;
			InitializeComponent();

			sBaudList = new string[PortSettings.Baudrates(0).Length];

			foreach (object obj in PortSettings.Baudrates(0))
			{
				sBaudList[i] = PortSettings.Baudrates(0)[i].ToString();
				i++;
			}

			if (m_nshCtrl == null)
			{
				m_nshCtrl = NshController.getController();
			}
			
			InitPort();
			InitSerialResp();
		}

		/// <summary>
		/// Only toggles Enabled and Visible from the flags, so it can run any number of times
		/// without changing selections.
		/// </summary>
		public void UpdateDisplay()
		{
			cmbBaud.Enabled = m_bEnableBaud;

			cmbDataBits.Visible = m_bShowSerial;
			cmbParity.Visible = m_bShowSerial;
			cmbStop.Visible = m_bShowSerial;

			lblDataBits.Visible = m_bShowSerial;
			lblParity.Visible = m_bShowSerial;
			lblStopBits.Visible = m_bShowSerial;

			cbNsh.Visible = m_bShowNSH;
		}

		/// <summary>
		/// Returns null when any serial combo on the Serial tab lacks a selection, otherwise
		/// whether the controls differ from m_PortCfg. For example, with a serial config and the IP
		/// tab selected, the result is true without comparing fields.
		/// </summary>
		public bool? IsChangedAndValid()
		{
			ISerialConfig isc = m_PortCfg as ISerialConfig;
			INetClient inc = m_PortCfg as INetClient;

			// Starts as true when the selected tab does not match the config kind (tab 0 for
			// ISerialConfig, tab 1 otherwise).
			bool bChanged = (tcConnection.SelectedIndex != ((isc != null) ? 0 : 1));

			if (tcConnection.SelectedIndex == 0)
			{
				if (cmbPortList.SelectedIndex < 0 || cmbDataBits.SelectedIndex < 0 || cmbParity.SelectedIndex < 0 ||
					cmbStop.SelectedIndex < 0 || cmbBaud.SelectedIndex < 0)
					return null;
				else if (!bChanged)
					bChanged = (cmbPortList.SelectedItem.ToString() != isc.GetPortId() ||
								cmbDataBits.SelectedItem.ToString() != isc.GetDataBits() ||
								cmbParity.SelectedItem.ToString() != isc.GetParity() ||
								cmbStop.SelectedItem.ToString() != isc.GetStopBits() ||
								cmbBaud.SelectedItem.ToString() != isc.GetBaudRate());
			}

			// Compares the raw text, so an address typed with different formatting counts as
			// changed.
			if (!bChanged && tcConnection.SelectedIndex == 1)
			{
				bChanged = (tbIpAddress.Text != inc.GetIpAddress().ToString() ||
							tbSocketId.Text != inc.GetSocketId().ToString());
			}

			return bChanged;
		}

		/// <summary>
		/// Copies raw combo indexes and text into the fields; a combo with no selection yields -1.
		/// </summary>
		public void CollectSettings()
		{
			//Serial settings
			m_nCommTypeId = tcConnection.SelectedIndex;
			m_nSerialId = cmbPortList.SelectedIndex;
			m_nBaudId = cmbBaud.SelectedIndex;
			m_nDataBits = cmbDataBits.SelectedIndex;
			m_nParity = cmbParity.SelectedIndex;
			m_nStopBits = cmbStop.SelectedIndex;

			//Net settings
			m_sIpAddress = tbIpAddress.Text;
			m_sSocket = tbSocketId.Text;

			//Connect with NSH
			m_bNsh = cbNsh.Checked;

			// NSH Port to configure (1,2,3,4)
			m_nNshBaudId = cmbNshPortBaud.SelectedIndex;

			//NSH Port
			m_nNshPortId = cmbNshPort.SelectedIndex;

			m_nNshParity = m_cmbNshParity.SelectedIndex;
			m_nNshDataBits = m_cmbNshDataBits.SelectedIndex;
			m_nNshStopBits = m_cmbNshStopBits.SelectedIndex;

			//Multiplexer
			m_nCfgMultiplex = m_bMultiplex;
		}

		/// <summary>
		/// Builds the PortConfig for an auto-detect attempt from freshly collected settings. Serial
		/// values come from sPortList and sBaudList by index and the other values from combo text.
		/// Network values are parsed from the collected text.
		/// </summary>
		private PortConfig GetNewConfig()
		{
			CollectSettings();

			PortConfig pg = null;

			// LsStuff for multiplexed framing, otherwise ASCII; the network branch may add the Nsh
			// flag.
			StreamFormat sfNew = m_nCfgMultiplex ? StreamFormat.LsStuff : StreamFormat.ASCII;

			if (m_nCommTypeId == 0)
			{
				pg = new SerialPortConfig()
				{
					PortId = sPortList[m_nSerialId],
					BaudRate = sBaudList[m_nBaudId],
					DataBits = cmbDataBits.SelectedItem.ToString(),
					Parity = cmbParity.SelectedItem.ToString(),
					StopBits = cmbStop.SelectedItem.ToString(),
				};
			}
			else
			{
				NetClient nc = new NetClient();

				// If the address or socket text fails to parse, that NetClient property is left
				// unassigned.
				IPAddress ipAddr;
				if(IPAddress.TryParse(m_sIpAddress, out ipAddr))
					nc.IpAddress = ipAddr;

				uint socketid = 4000;

				if(uint.TryParse(m_sSocket, out socketid))
					nc.SocketId = socketid;

				pg = nc;

				// The NSH flag is applied only to network configs; serial ignores cbNsh.
				if (m_bNsh)
					sfNew |= StreamFormat.Nsh;
			}

			pg.SetFormat(sfNew);

			return pg;
		}

		/// <summary>
		/// Clears and refills the port and baud lists and loads m_PortCfg into the fields. It then
		/// writes the fields back into the controls, so anything selected before the call is
		/// overwritten.
		/// </summary>
		private void PopulateDisplay()
		{
			UpdateDisplay();

			cmbPortList.Items.Clear();
			cmbBaud.Items.Clear();
			UpdateDisplay();

			if (sPortList != null) cmbPortList.Items.AddRange(sPortList);
			if (sBaudList != null) cmbBaud.Items.AddRange(sBaudList);

			if (m_PortCfg != null)
			{
				if (m_PortCfg is ISerialConfig)
					PopulateSerial(m_PortCfg as ISerialConfig);
				else if (m_PortCfg is INetClient)
					PopulateNetClient(m_PortCfg as INetClient);
			}

			// Defaults first, then stored values where present, so an empty field still shows the
			// default address and socket.
			tbIpAddress.Text = m_sDefaultIp;
			tbSocketId.Text = m_nDefaultSocket.ToString();

			if (!string.IsNullOrEmpty(m_sIpAddress))
				tbIpAddress.Text = m_sIpAddress;

			if (!string.IsNullOrEmpty(m_sSocket))
				tbSocketId.Text = m_sSocket;

			cbNsh.Checked = m_bNsh;

			// An index of -1 from PopulateSerial passes these range guards and clears the
			// selection rather than keeping a stale one.
			if ((sPortList != null) && (m_nSerialId < sPortList.Length))
				cmbPortList.SelectedIndex = m_nSerialId;

			if ((sBaudList != null) && (m_nBaudId < sBaudList.Length))
				cmbBaud.SelectedIndex = m_nBaudId;

			if (m_nDataBits < cmbDataBits.Items.Count)
				cmbDataBits.SelectedIndex = m_nDataBits;

			if (m_nParity < cmbParity.Items.Count)
				cmbParity.SelectedIndex = m_nParity;

			if (m_nStopBits < cmbStop.Items.Count)
				cmbStop.SelectedIndex = m_nStopBits;

			if (m_nCommTypeId < tcConnection.TabCount)
				tcConnection.SelectedIndex = m_nCommTypeId;
		}

		/// <summary>
		/// IndexOf returns -1 when the config's text is not among the items, which later clears
		/// that combo's selection.
		/// </summary>
		private void PopulateSerial(ISerialConfig sc)
		{
			if (sc != null)
			{
				m_nCommTypeId = 0;
				
				if (sPortList != null) 
					m_nSerialId = cmbPortList.Items.IndexOf(sc.GetPortId());
				if (sBaudList != null) 
					m_nBaudId = cmbBaud.Items.IndexOf(sc.GetBaudRate());

				m_nDataBits = cmbDataBits.Items.IndexOf(sc.GetDataBits());
				m_nParity = cmbParity.Items.IndexOf(sc.GetParity());
				m_nStopBits = cmbStop.Items.IndexOf(sc.GetStopBits());
			}
		}

		/// <summary>
		/// Marks the network tab and records whether the config already carries the Nsh stream
		/// format.
		/// </summary>
		private void PopulateNetClient(INetClient nc)
		{
			if (nc != null)
			{
				m_nCommTypeId = 1;

				m_sIpAddress = nc.GetIpAddress().ToString();
				m_sSocket = nc.GetSocketId().ToString();

				m_bNsh = nc.IsType(StreamFormat.Nsh);
			}
		}

		/// <summary>
		/// The parser is configured and subscribed before PopulateDisplay so multiplexed replies
		/// reach ReceiveTg once detection starts.
		/// </summary>
		private void ucPortConfig_Load(object sender, EventArgs e)
		{
			m_Parser.m_b1ByteChecksum = true;
			m_Parser.SubscribeToTelegramReceived(ReceiveTg);
			PopulateDisplay();
		}

		/// <summary>
		/// Rebuilds the candidate list. Ten common settings come first, alternating multiplexed and
		/// non-multiplexed. Every other combination of data bits, stop bits, parity and baud is
		/// then appended as a multiplexed and non-multiplexed pair.
		/// </summary>
		private void LoadPortSettingsList()
		{
			m_PortSettingsList.Clear();

			//5 Most common settings
			m_PortSettingsList.Add(new SerialPortSettings("9600", "None", "1", "8", true));
			m_PortSettingsList.Add(new SerialPortSettings("9600", "None", "1", "8", false));
			m_PortSettingsList.Add(new SerialPortSettings("115200", "None", "1", "8", true));
			m_PortSettingsList.Add(new SerialPortSettings("115200", "None", "1", "8", false));
			m_PortSettingsList.Add(new SerialPortSettings("57600", "None", "1", "8", true));
			m_PortSettingsList.Add(new SerialPortSettings("57600", "None", "1", "8", false));
			m_PortSettingsList.Add(new SerialPortSettings("38400", "None", "1", "8", true));
			m_PortSettingsList.Add(new SerialPortSettings("38400", "None", "1", "8", false));
			m_PortSettingsList.Add(new SerialPortSettings("19200", "None", "1", "8", true));
			m_PortSettingsList.Add(new SerialPortSettings("19200", "None", "1", "8", false));

			//Add rest of them
			int x;
			// Nesting order makes baud vary fastest, then parity, stop bits and data bits.
			for (x = 0; x <= PortSettings.Databits.Length - 1; x++)
			{
				int y;
				for (y = 0; y <= PortSettings.Stopbits.Length - 1; y++)
				{
					int z;
					for (z = 0; z <= PortSettings.Paritybits.Length-1; z++)
					{
						int b;
						for (b = 0; b <= PortSettings.Baudrates(0).Length-1; b++)
						{
							// Only the multiplexed variant is checked. When the list already holds
							// an equal entry, as judged by SerialPortSettings equality, both
							// variants are skipped, which avoids repeating the ten common
							// settings.
							if (!m_PortSettingsList.Contains(
								new SerialPortSettings(PortSettings.Baudrates(0)[b].ToString(),
								PortSettings.Paritybits[z].ToString(),
								PortSettings.Stopbits[y].ToString(),
								PortSettings.Databits[x].ToString(), true)))
							{
								m_PortSettingsList.Add(
									new SerialPortSettings(PortSettings.Baudrates(0)[b].ToString(),
									PortSettings.Paritybits[z].ToString(),
									PortSettings.Stopbits[y].ToString(),
									PortSettings.Databits[x].ToString(), true));

								m_PortSettingsList.Add(
									new SerialPortSettings(PortSettings.Baudrates(0)[b].ToString(),
									PortSettings.Paritybits[z].ToString(),
									PortSettings.Stopbits[y].ToString(),
									PortSettings.Databits[x].ToString(), false));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Patterns for the reply to "port": a single-digit UART port number or a multi-digit TCP
		/// port number.
		/// </summary>
		private void InitPort()
		{
			CommandSet csUart = new CommandSet("UART Port (?<MyUartPort>[0-9])", "Identify Command port");
			csUart.m_lsParams.Add(new ParseCfgParam("MyUartPort"));
			m_RegEx.Add(csUart);

			CommandSet csNet = new CommandSet("NET TCPIP Port (?<MyNetPort>[0-9]+)", "Identify Command port");
			csNet.m_lsParams.Add(new ParseCfgParam("MyNetPort"));
			m_RegEx.Add(csNet);

		}

		/// <summary>
		/// Pattern for an op list reply. For example, "OP 2 SER 9600 8 N 1" yields PortNo 2, Baud
		/// 9600, Data 8, Parity N and Stop 1, with optional spaces between fields.
		/// </summary>
		private void InitSerialResp()
		{
			CommandSet cs = new CommandSet("OP[ ]*(?<PortNo>[0-9]{1})[ ]*SER[ ]*(?<Baud>[0-9]+)[ ]*(?<Data>[78])[ ]*(?<Parity>[NOE])[ ]*(?<Stop>[12])", "Output message serial settings");
			cs.m_lsParams.Add(new ParseCfgParam("PortNo"));
			cs.m_lsParams.Add(new ParseCfgParam("Baud"));
			cs.m_lsParams.Add(new ParseCfgParam("Data"));
			cs.m_lsParams.Add(new ParseCfgParam("Parity"));
			cs.m_lsParams.Add(new ParseCfgParam("Stop"));
			m_RegEx.Add(cs);
		}

		/// <summary>
		/// Checking NSH disables manual address entry, asks for the NSH address in a modal dialog,
		/// and connects the controller. Unchecking restores the address fields, unsubscribes and
		/// disconnects.
		/// </summary>
		private void cbNsh_CheckedChanged(object sender, EventArgs e)
		{
			m_bNsh = cbNsh.Checked;

			if (cbNsh.Checked)
			{
				grpNshConfig.Enabled = true;

				tbSocketId.Enabled = false;
				tbIpAddress.Enabled = false;

				fmNshIPAddress fmIPAddr = new fmNshIPAddress();

				//Blocks until user clicks OK / Cancel
				fmIPAddr.ShowDialog();

				tbIpAddress.Text = fmIPAddr.NshIPAddress;

				fmIPAddr.Dispose();

				//Updating the first time the initial values
				bNshPortFirstEntry = false;

				// Subscriptions are made before Connect so the Connected and Changed notifications
				// are not missed; if already connected, the port list is refreshed directly.
				m_nshCtrl.SubscribeToConnected(NshManagementPort);
				m_nshCtrl.SubscribeToChanged(NshActionChanged);

				if (!m_nshCtrl.isConnected)
					m_nshCtrl.Connect(tbIpAddress.Text);
				else
					NshActionChanged();
			}
			else
			{
				INetClient net = m_PortCfg as INetClient;

				grpNshConfig.Enabled = false;

				tbSocketId.Enabled = true;
				tbIpAddress.Enabled = true;

				// The stored config's address and socket are restored only when it was a non-NSH
				// network config; otherwise the defaults are shown.
				if(net != null && !net.IsType(StreamFormat.Nsh))
					tbIpAddress.Text = net.GetIpAddress().ToString();
				else
					tbIpAddress.Text = m_sDefaultIp;
				if (net != null && !net.IsType(StreamFormat.Nsh))
					tbSocketId.Text = net.GetSocketId().ToString();
				else
					tbSocketId.Text = m_nDefaultSocket.ToString();

				m_nshCtrl.UnsubscribeToConnected(NshManagementPort);
				m_nshCtrl.UnsubscribeToChanged(NshActionChanged);

				if (m_nshCtrl.isConnected)
					m_nshCtrl.Disconnect();
				FireStatusInfo("", false);
			}
		}

		/// <summary>
		/// Runs on the UI thread, turns NSH connection changes into status text, and shows
		/// please-wait only while connecting.
		/// </summary>
		private void NshManagementPort(Ixmebex.Communication.ConnectionStatus conn)
		{
			#region Thread Safe Invocation
			if (this.InvokeRequired)
			{
				this.Invoke(new Action
				<Ixmebex.Communication.ConnectionStatus>(NshManagementPort), new object[] { conn });
				return;
			}
			#endregion
			switch (conn)
			{
				case Ixmebex.Communication.ConnectionStatus.Connected:
					FireStatusInfo(conn.ToString(), false);
					break;
				case Ixmebex.Communication.ConnectionStatus.Connecting:
					FireStatusInfo(conn.ToString() + "...", true);
					break;
				case Ixmebex.Communication.ConnectionStatus.ConnectFailed:
				case Ixmebex.Communication.ConnectionStatus.Broken:
					// Unchecking raises cbNsh_CheckedChanged, whose unchecked branch unsubscribes
					// and disconnects.
					cbNsh.Checked = false;
					FireStatusInfo("Failed to Connect", false);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Controller change notification: reloads the serial port list and matches it to the
		/// current socket.
		/// </summary>
		private void NshActionChanged()
		{
			#region Thread Safe Invocation
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(NshActionChanged));

				return;
			}

			#endregion

			sNshPortList = m_nshCtrl.GetPortsListForType("serial");

			PopulateNshDisplay(true);
		}

		/// <summary>
		/// Refills the NSH combos and selects the port. With bCheckForSocket, the port whose sData
		/// equals the current socket is selected; otherwise the port at m_nNshPortId is selected
		/// and its sData is copied into the socket box.
		/// </summary>
		private void PopulateNshDisplay(bool bCheckForSocket)
		{
			cmbNshPortBaud.Items.Clear();
			cmbNshPort.Items.Clear();

			//cmb populations
			if(sBaudList != null)
				cmbNshPortBaud.Items.AddRange(sBaudList);

			//Adding list of nsh ports
			if ((sNshPortList != null) && (sNshPortList.Count > 0))
				cmbNshPort.Items.AddRange(sNshPortList.ToArray());

			//Checking the default socket id with the nsh port 
			if (m_bNsh && sNshPortList != null && m_nNshPortId < sNshPortList.Count)
			{
				// If connected to Nsh port using ip address like tcp:192.168.179.50:4006,
				// we have to check that socket id with the nsh ports and if matches then
				// select the nsh port of same port

				if (bCheckForSocket && !string.IsNullOrEmpty(m_sSocket))
				{
					// Example: with m_sSocket "4006", the first port whose sData is "4006" is
					// selected, and the 48V box follows that port's sPower.
					for (int iPortIndex = 0; iPortIndex < sNshPortList.Count; iPortIndex++)
					{
						if (m_sSocket == sNshPortList[iPortIndex].sData)
						{
							cmbNshPort.SelectedIndex = iPortIndex;

							// Changing Checked raises chbPower_CheckedChanged, which sends the
							// matching 48V command for the selected port.
							if(sNshPortList[iPortIndex].sPower.ToUpper() == "48V")
							{
								chbPower.Checked = true;
							}
							else
							{
								chbPower.Checked = false;
							}
							break;
						}
					}
				}
				else if (cmbNshPort.SelectedIndex != m_nNshPortId)
				{
					// Assigning SelectedIndex raises cmbNshPort_SelectedIndexChanged, which calls
					// back here with false; the index check there stops the recursion.
					cmbNshPort.SelectedIndex = m_nNshPortId;
					tbSocketId.Text = sNshPortList[m_nNshPortId].sData;

					if (sNshPortList[m_nNshPortId].sPower.ToUpper() == "48V")
					{
						chbPower.Checked = true;
					}
					else
					{
						chbPower.Checked = false;
					}
				}
			}

			//Setting Nsh Cmb Index
			if ((sBaudList != null) && (m_nNshBaudId < sBaudList.Length))
				cmbNshPortBaud.SelectedIndex = m_nNshBaudId;

			if (m_nNshDataBits < m_cmbNshDataBits.Items.Count)
				m_cmbNshDataBits.SelectedIndex = m_nNshDataBits;

			if (m_nNshStopBits < m_cmbNshStopBits.Items.Count)
				m_cmbNshStopBits.SelectedIndex = m_nNshStopBits;

			if (m_nNshParity < m_cmbNshParity.Items.Count)
				m_cmbNshParity.SelectedIndex = m_nNshParity;
			
			// If no port matched the socket, the first port is selected so a port is always chosen
			// while NSH is in use.
			if (m_bNsh && sNshPortList != null && sNshPortList.Count > 0 && cmbNshPort.SelectedIndex == -1)
				cmbNshPort.SelectedIndex = 0;
		}

		/// <summary>
		/// Detaches every subscription before closing the detection stream, so no callback reaches
		/// this control afterwards.
		/// </summary>
		public void Close()
		{
			m_nshCtrl.UnsubscribeToConnected(NshManagementPort);
			m_nshCtrl.UnsubscribeToChanged(NshActionChanged);
			m_Parser.UnsubscribeFromTelegramReceived(ReceiveTg);
			CloseConnection();
		}

		/// <summary>
		/// Copies the chosen port's baud, data bits, stop bits and parity into the stored indexes
		/// by matching text against the combo items, then redraws. A value with no matching item
		/// keeps its previous index.
		/// </summary>
		private void cmbNshPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbNshPort.SelectedIndex != m_nNshPortId || bNshPortFirstEntry != true)
			{
				if (cmbNshPort.SelectedIndex != -1)
				{
					m_nNshPortId = cmbNshPort.SelectedIndex;

					//Populate the Index of the cmb box
					for (int iBaudIndex = 0; iBaudIndex < sBaudList.Length; iBaudIndex++)
					{
						if (sNshPortList[m_nNshPortId].sBaud == sBaudList[iBaudIndex])
						{
							m_nNshBaudId = iBaudIndex;
							break;
						}
					}

					for (int iDataBitsIndex = 0; iDataBitsIndex < m_cmbNshDataBits.Items.Count; iDataBitsIndex++)
					{
						if (sNshPortList[m_nNshPortId].sDataBits == m_cmbNshDataBits.Items[iDataBitsIndex].ToString())
						{
							m_nNshDataBits = iDataBitsIndex;
							break;
						}
					}

					for (int iStopBitsIndex = 0; iStopBitsIndex < m_cmbNshStopBits.Items.Count; iStopBitsIndex++)
					{
						if (sNshPortList[m_nNshPortId].sStopBits == m_cmbNshStopBits.Items[iStopBitsIndex].ToString())
						{
							m_nNshStopBits = iStopBitsIndex;
							break;
						}
					}

					for (int iParityIndex = 0; iParityIndex < m_cmbNshParity.Items.Count; iParityIndex++)
					{
						if (sNshPortList[m_nNshPortId].sParity == m_cmbNshParity.Items[iParityIndex].ToString())
						{
							m_nNshParity = iParityIndex;
							break;
						}
					}
					
					bNshPortFirstEntry = true;

					// bNshPortFirstEntry is already true here, so the nested selection raised by
					// PopulateNshDisplay is ignored when its index equals m_nNshPortId.
					PopulateNshDisplay(false);
				}
			}
		}

		/// <summary>
		/// The baud combo is editable only while its Configure box is checked.
		/// </summary>
		private void chbConfigNshBaud_CheckedChanged(object sender, EventArgs e)
		{
			if (chbConfigNshBaud.Checked == true)
			{
				cmbNshPortBaud.Enabled = true;
			}
			else
			{
				cmbNshPortBaud.Enabled = false;
			}
		}

		/// <summary>
		/// Shared by the four NSH setting combos. When any selection differs from the stored
		/// indexes and all combos have a selection, it writes the port settings, then "flash", then
		/// "port" to the NSH controller. It then unchecks the Configure boxes, which disables the
		/// combos again, and stores the new indexes.
		/// </summary>
		private void SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbNshPortBaud.SelectedIndex != m_nNshBaudId ||
				m_cmbNshDataBits.SelectedIndex != m_nNshDataBits ||
				m_cmbNshParity.SelectedIndex != m_nNshParity ||
				m_cmbNshStopBits.SelectedIndex != m_nNshStopBits)
			{
				if (cmbNshPortBaud.SelectedIndex != -1 &&
					m_cmbNshDataBits.SelectedIndex != -1 &&
					m_cmbNshParity.SelectedIndex != -1 && 
					m_cmbNshStopBits.SelectedIndex != -1 &&
					cmbNshPort.SelectedIndex != -1)
				{
					// Remove(0, 3) drops the first three characters of the port name, so only the
					// remainder is sent as the port number.
					if (m_nshCtrl.isConnected)
					{
						// Strip the leading prefix of the port name and send the port no
						string sPortId = cmbNshPort.SelectedItem.ToString().Remove(0, 3);
						string sBaud = cmbNshPortBaud.SelectedItem.ToString();
						string sDatabits = m_cmbNshDataBits.SelectedItem.ToString();
						string sParity = m_cmbNshParity.SelectedItem.ToString();
						string sStopbits = m_cmbNshStopBits.SelectedItem.ToString();

						m_nshCtrl.Write(string.Format("port {0} baud {1} bits {2} parity {3} stop {4}", sPortId, sBaud, sDatabits, sParity, sStopbits));

						//Flashing winstats
						m_nshCtrl.Write("flash");

						//Displaying the configure port list
						m_nshCtrl.Write(string.Format("port"));

					}
					else
					{
						MessageBox.Show("NSH not found");
					}

					//Updating the baud
					chbConfigNshBaud.Checked = false;
					// Storing the indexes after the write makes later identical selections skip
					// this handler's body.
					m_nNshBaudId = cmbNshPortBaud.SelectedIndex;

					//Updating the data bits
					m_chbNshDataBits.Checked = false;
					m_nNshDataBits = m_cmbNshDataBits.SelectedIndex;

					//Updating the parity
					m_chbNshParity.Checked = false;
					m_nNshParity = m_cmbNshParity.SelectedIndex;

					//Updating the stop bits
					m_chbNshStopBits.Checked = false;
					m_nNshStopBits = m_cmbNshStopBits.SelectedIndex;
				}
			}
		}

		/// <summary>
		/// Also runs when PopulateNshDisplay sets the box, so display refreshes can send power
		/// commands too.
		/// </summary>
		private void chbPower_CheckedChanged(object sender, EventArgs e)
		{
			if (cmbNshPort.SelectedIndex >= 0)
			{
				// Strip the leading prefix of the port name and send the port no

				if (chbPower.Checked == true)
				{
					m_nshCtrl.TurnPower48vOn(cmbNshPort.SelectedItem.ToString().Remove(0, 3));
				}
				else
				{
					m_nshCtrl.TurnPower48vOff(cmbNshPort.SelectedItem.ToString().Remove(0, 3));
				}
			}
		}

		private void m_chbNshParity_CheckedChanged(object sender, EventArgs e)
		{			
			m_cmbNshParity.Enabled = m_chbNshParity.Checked;
		}

		private void m_chbNshStopBits_CheckedChanged(object sender, EventArgs e)
		{
			m_cmbNshStopBits.Enabled = m_chbNshStopBits.Checked;
		}

		private void m_chbNshDataBits_CheckedChanged(object sender, EventArgs e)
		{
			m_cmbNshDataBits.Enabled = m_chbNshDataBits.Checked;
		}

		public void SubscribeToStatusInfo(Action<string, bool> act)
		{
			m_actStatusChanged += act;
		}

		public void UnsubscribeFromStatusInfo(Action<string, bool> act)
		{
			if (m_actStatusChanged != null)
				m_actStatusChanged -= act;
		}

		/// <summary>
		/// Besides notifying subscribers, the please-wait flag locks the Auto Detect button, the
		/// NSH box and the tabs until detection reports back.
		/// </summary>
		private void FireStatusInfo(string sMsg, bool bPleaseWait)
		{
			if (m_actStatusChanged != null)
				m_actStatusChanged(sMsg, bPleaseWait);

			m_btnAutoFind.Enabled = !bPleaseWait;
			cbNsh.Enabled = !bPleaseWait;
			tcConnection.Enabled = !bPleaseWait;
		}

		/// <summary>
		/// Starts auto detection. It validates the serial fields, frees the shared port, rebuilds
		/// the candidate list, applies the first candidate, opens a stream and starts the watchdog.
		/// The timer is stopped first so a tick from an earlier run cannot act on the new state.
		/// </summary>
		private void m_btnAutoFind_Click(object sender, System.EventArgs e)
		{
			bool? bManual = IsChangedAndValid();
			if (bManual == null)
			{
				MessageBox.Show("Serial Port parameter invalid", "Error");
				return;
			}

			ConnectionStatus eStatus = Port.GetStatus();
			
			if (	(eStatus == ConnectionStatus.Connected) 
				|| 	(eStatus == ConnectionStatus.Connecting))
			{
				Port.Disconnect();
			}

			m_WatchDog.Stop();
			LoadPortSettingsList();

			m_sThisPort = string.Empty;

			m_nOriginalPortIndex = m_nPortIndex = FindCurrentPortIndex();

			// Serial gives each candidate 100 ms per tick; network allows 2500 ms because
			// connecting takes longer.
			if (m_nCommTypeId == 0)
				m_WatchDog.Interval = 100;
			else
				m_WatchDog.Interval = 2500;

			OpenConnection();

			m_WatchDog.Start();
			
		}

		/// <summary>
		/// Applies the first candidate to the serial combos (serial) or to the NSH combos (network
		/// with NSH) and returns 0. Plain network returns -1, starting with multiplex on and the
		/// fallback counter reset. CollectSettings runs first so m_nCommTypeId and m_bNsh reflect
		/// the current controls.
		/// </summary>
		private int FindCurrentPortIndex()
		{
			int nPortIndex = -1;

			CollectSettings();

			if (m_nCommTypeId == 0)
			{
				nPortIndex = 0;
				// FindString finds the first item starting with the candidate's text, searching
				// after the current selection.
				cmbBaud.SelectedIndex = cmbBaud.FindString(m_PortSettingsList[nPortIndex].mBaudRate, cmbBaud.SelectedIndex);
				cmbParity.SelectedIndex = cmbParity.FindString(m_PortSettingsList[nPortIndex].mParity, cmbParity.SelectedIndex);
				cmbStop.SelectedIndex = cmbStop.FindString(m_PortSettingsList[nPortIndex].mStopBits, cmbStop.SelectedIndex);
				cmbDataBits.SelectedIndex = cmbDataBits.FindString(m_PortSettingsList[nPortIndex].mDataBits, cmbDataBits.SelectedIndex);
				m_bMultiplex = m_PortSettingsList[nPortIndex].bMultiplex;
			}
			else
			{

				if (m_bNsh)
				{
					nPortIndex = 0;
					// Each assignment raises SelectedIndexChanged, which may push the new settings
					// to the NSH port before the connection opens.
					cmbNshPortBaud.SelectedIndex = cmbNshPortBaud.FindString(m_PortSettingsList[nPortIndex].mBaudRate, cmbNshPortBaud.SelectedIndex);
					m_cmbNshParity.SelectedIndex = m_cmbNshParity.FindString(m_PortSettingsList[nPortIndex].mParity, m_cmbNshParity.SelectedIndex);
					m_cmbNshStopBits.SelectedIndex = m_cmbNshStopBits.FindString(m_PortSettingsList[nPortIndex].mStopBits, m_cmbNshStopBits.SelectedIndex);
					m_cmbNshDataBits.SelectedIndex = m_cmbNshDataBits.FindString(m_PortSettingsList[nPortIndex].mDataBits, m_cmbNshDataBits.SelectedIndex);
					m_bMultiplex = m_PortSettingsList[nPortIndex].bMultiplex;
					System.Threading.Thread.Sleep(250);
				}
				else
				{
					m_bMultiplex = true;
					nNetCounter = 0;
				}
			}

			return nPortIndex;
		}

		private void ConnectionStateHandler(ConnectionStatus conn)
		{
			#region Thread Safe Invocation
			// Marshals to the UI thread. The watchdog tick acts on the state set here, and both
			// comm types map Connected to ePORT_CONNECTED.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action
				<Ixmebex.Communication.ConnectionStatus>(ConnectionStateHandler), new object[] { conn });
				return;
			}

			#endregion

			switch (conn)
			{
				case ConnectionStatus.Connected:
					switch (m_nCommTypeId)
					{
						case 0: //Serial
							m_eState = AutoDetectState.ePORT_CONNECTED;
							break;
						default:
							m_eState = AutoDetectState.ePORT_CONNECTED;
							break;
					}
					break;
				case ConnectionStatus.Connecting:
					m_eState = AutoDetectState.eCONNECTING;
					break;
				// Failure is reported on the next watchdog tick, which closes the stream and shows
				// the failure message.
				case ConnectionStatus.ConnectFailed:
				case ConnectionStatus.Broken:
					m_eState = AutoDetectState.eAUTODETECT_FAILED;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// GetNewConfig calls CollectSettings, so the candidate applied to the combos and
		/// m_bMultiplex just before this call is what the new stream uses. Callbacks are attached
		/// before Open so early status or data is not lost.
		/// </summary>
		private void OpenConnection()
		{
			PortConfig conf = GetNewConfig();

			m_eState = AutoDetectState.eCONNECT;
			m_sBuffer = string.Empty;
			m_Connection = HubConfigMain.CreateStream(conf);
			m_Connection.AddConnectionStatus(ConnectionStateHandler);
			m_Connection.AddListener(DataHandler);
			m_Connection.Open();

			// Plain network attempts (-1) show address, socket and multiplex mode; others show the
			// head candidate's settings, where M1 means multiplexed and M0 means not.
			switch (m_nPortIndex)
			{
				case -1:
					FireStatusInfo(string.Format(
						"Trying {0}-{1}-{2}...",
						tbIpAddress.Text,
						tbSocketId.Text,
						m_nCfgMultiplex ? "M1" : "M0"), true);
					break;
				default:
					FireStatusInfo(string.Format(
						"Trying {0}-{1}-{2}-{3}-{4}...",
						m_PortSettingsList[m_nPortIndex].mBaudRate,
						m_PortSettingsList[m_nPortIndex].mDataBits,
						m_PortSettingsList[m_nPortIndex].mParity,
						m_PortSettingsList[m_nPortIndex].mStopBits,
						(m_nCfgMultiplex ? "M1": "M0")), true);
					break;
			}
		}

		/// <summary>
		/// Also stops the watchdog; tick handlers that continue after closing restart it through
		/// bRestart.
		/// </summary>
		private void CloseConnection()
		{
			if (m_Connection != null)
			{
				m_Connection.RemoveConnectionStatus(ConnectionStateHandler);
				m_Connection.RemoveListener(DataHandler);
				m_Connection.Close();
			}

			m_WatchDog.Stop();
		}

		/// <summary>
		/// Receives raw bytes from the stream and removes the NSH encoding when NSH is used over
		/// the network. Non-multiplexed data is wrapped as a telegram without Tuid and treated as
		/// text. Multiplexed data is fed byte by byte to m_Parser, which raises ReceiveTg for each
		/// complete telegram.
		/// </summary>
		protected bool DataHandler(ref byte[] bData)
		{
			if (cbNsh.Checked && m_nCommTypeId != 0)
				bData = NshUtility.NshDecode(ref bData);

			if (!m_nCfgMultiplex)
			{
				TelegramWrapper tg = new TelegramWrapper();
				tg.m_Data = bData;
				ReceiveTg(tg);
			}
			else
			{
				foreach (byte chByte in bData)
					m_Parser.ProcessByteStuffed(chByte);
			}

			return false;
		}

		/// <summary>
		/// Only telegrams without Tuid or with message 0 are treated as command-line text. That
		/// text is appended to m_sBuffer and split into complete lines or prompts for
		/// FireProcessResponse.
		/// </summary>
		protected void ReceiveTg(TelegramWrapper tg)
		{
			if ((tg.m_Tuid == null) || (tg.m_Tuid.Msg == 0))
			{
				ASCIIEncoding enc = new ASCIIEncoding();
				string sMsg = enc.GetString(tg.m_Data);

				m_sBuffer += sMsg;

				int nPos = 0;
				// A leading newline left over from the previous line is dropped so it does not
				// produce an empty response.
				if (m_sBuffer.StartsWith(Environment.NewLine))
					m_sBuffer = m_sBuffer.Remove(0, (nPos + Environment.NewLine.Length));

				string sTemp = null;

				// Example: a buffer of "abc" + NewLine + "x:/>" first emits "abc" + NewLine with
				// bootloader false, then "x:/>" with bootloader true. A trailing partial line
				// stays buffered.
				while ((m_sBuffer.ToUpper().Contains(Environment.NewLine)) ||
						(m_sBuffer.ToUpper().Contains(":/>")))
				{
					nPos = m_sBuffer.IndexOf(Environment.NewLine);
					if (nPos >= 0)
					{
						sTemp = m_sBuffer.Substring(0, nPos + Environment.NewLine.Length);
						m_sBuffer = m_sBuffer.Remove(0, (nPos + Environment.NewLine.Length));
						FireProcessResponse(sTemp, false);
					}
					else
					{
						nPos = m_sBuffer.IndexOf(":/>");
						if (nPos >= 0)
						{
							sTemp = m_sBuffer.Substring(0, nPos + 3);
							m_sBuffer = m_sBuffer.Remove(0, (nPos + 3));
							FireProcessResponse(sTemp, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// In multiplexed mode the data is wrapped as DLE STX, tag bytes, a six-byte timestamp if
		/// the tag requires one, the data, a checksum over all of that, then DLE ETX. The NSH
		/// encoding is applied last, for network connections only.
		/// </summary>
		protected void SendBytes(byte[] bData)
		{
			if (m_nCfgMultiplex)
			{
				Telegram telegram = new Telegram();
				telegram.Packet = bData;
				telegram.m_MsgTag = TelegramUid.Filter_LsCommand();

				List<byte> byContents =
					new List<byte>(telegram.Packet.Count() + 12);

				List<byte> byFrame =
					new List<byte>(telegram.Packet.Count() + 12);

				byContents.Add((byte)TF_DLE);
				byContents.Add((byte)TF_STX);

				byFrame.AddRange(telegram.m_MsgTag.GetBytes());

				//Adding time stamp
				if (telegram.m_MsgTag.IsTSBitSet())
				{
					if (telegram.Timestamp == null)
						byFrame.AddRange(m_EmptyTimestamp);
					else
						byFrame.AddRange(telegram.Timestamp);
				}

				byFrame.AddRange(telegram.Packet);
				byFrame.Add(HelperFunctions.CalculateChecksum(byFrame));

				// Stuffing example: frame bytes 0x10, 0x41 are written as 0x10, 0x10, 0x41, so the
				// receiver can tell data from the DLE ETX terminator.
				foreach (byte b in byFrame)
				{
					if (b == (byte)TF_DLE)
						byContents.Add((byte)TF_DLE);

					byContents.Add(b);
				}

				byContents.Add((byte)TF_DLE);
				byContents.Add((byte)TF_ETX);
				bData = byContents.ToArray();
			}

			if (cbNsh.Checked && m_nCommTypeId != 0)
				bData = NshUtility.NshEncode(bData);

			m_Connection.Write(bData);
		}

		/// <summary>
		/// Commands are sent as ASCII text ending in the platform newline.
		/// </summary>
		protected void SendBytes(string sCmd)
		{
			ASCIIEncoding enc = new ASCIIEncoding();
			byte[] bCmd = enc.GetBytes(sCmd + Environment.NewLine);
			SendBytes(bCmd);
		}

		/// <summary>
		/// Updates m_eState from one response line. A bootloader prompt ends processing. The
		/// command-line banner marks the device as found in any state. Port and op list patterns
		/// are applied only while a command reply is expected.
		/// </summary>
		private void FireProcessResponse(string sData, bool bBootloaderMode)
		{
			//Parse for ":/>" if in bootloader mode
			if (bBootloaderMode && (sData.ToUpper().Contains("LODESTAR:/>")))
			{
				m_eState = AutoDetectState.eLODESTAR_IN_BOOTLOADER_MODE;
				return;
			}

			// Question marks are removed before matching so they do not disturb the patterns.
			sData = sData.Replace("?", "");

			if (sData.Contains("% SAINTS Command Line"))
				m_eState = AutoDetectState.eLODESTAR_FOUND;

			if ((m_eState == AutoDetectState.eCMD_MODE_SENT) ||
				(m_eState == AutoDetectState.ePORT_CMD_SENT) ||
				(m_eState == AutoDetectState.eLODESTAR_PORT_DETECTED) ||
				(m_eState == AutoDetectState.eOP_LIST_SENT))
			{
				// Every match of the first matching pattern is parsed, and SetParams runs for each
				// successful parse.
				foreach (CommandSet cs in m_RegEx)
					if (cs.m_RegEx.IsMatch(sData))
					{
						foreach (Match m in cs.m_RegEx.Matches(sData))
							if (cs.ParseCmds(m))
								SetParams(cs);
						break;
					}
			}
		}

		/// <summary>
		/// Records the reported command port, or compares an op list reply with the head candidate.
		/// Example: reply 2/9600/8/N/1 against a head of 9600, None, 1, 8 with m_sThisPort "2"
		/// matches all five fields and ends detection successfully.
		/// </summary>
		private void SetParams(PageInterfaces.CommandSet cs)
		{
			bool bPortMatched = false;
			bool bBaudMatched = false;
			bool bDataMatched = false;
			bool bParityMatched = false;
			bool bStopMatched = false;

			foreach (PageInterfaces.ParseCfgParam cp in cs.m_lsParams)
				switch (cp.m_sName)
				{
					case "MyUartPort":
						m_sThisPort = cp.sValue;
						m_eState = AutoDetectState.eLODESTAR_PORT_DETECTED;
						break;
					case "MyNetPort":
						m_sThisPort = cp.sValue + " NET TCP";
						m_eState = AutoDetectState.eLODESTAR_PORT_DETECTED;
						break;
					case "Baud":
						bBaudMatched = (cp.sValue == m_PortSettingsList[m_nPortIndex].mBaudRate);
						break;
					case "PortNo":
						bPortMatched = (cp.sValue == m_sThisPort);
						break;
					case "Stop":
						bStopMatched = (cp.sValue == m_PortSettingsList[m_nPortIndex].mStopBits);
						break;
					case "Data":
						bDataMatched = (cp.sValue == m_PortSettingsList[m_nPortIndex].mDataBits);
						break;
					case "Parity":
						// Single letters and full words both map to the combo spellings, and
						// anything else counts as None.
						string sParity;
						switch (cp.sValue.ToUpper())
						{
							case "E":
							case "EVEN":
								sParity = "Even";
								break;
							case "O":
							case "ODD":
								sParity = "Odd";
								break;
							default:
								sParity = "None";
								break;
						}
						bParityMatched = (sParity == m_PortSettingsList[m_nPortIndex].mParity);
						break;
					default:
						break;
				}
			// A partial match prunes the list to candidates sharing the head's baud rate, so later
			// ticks skip other bauds, then moves to the next candidate.
			if (bPortMatched && bBaudMatched && bDataMatched && bParityMatched && bStopMatched)
				m_eState = AutoDetectState.eLODESTAR_OP_LIST_MATCHES;
			else if (bPortMatched || bBaudMatched || bDataMatched || bParityMatched || bStopMatched)
			{
				//Discard the settings with different baudrate just to speed up
				m_PortSettingsList.RemoveAll(settings => settings.mBaudRate != m_PortSettingsList[0].mBaudRate);
				m_eState = AutoDetectState.eNEXT_PORT_SETTINGS;
			}
		}

		/// <summary>
		/// Drives auto detection one step per tick. The timer is stopped on entry and restarted
		/// only when bRestart is set, so a modal message or a slow step never overlaps another
		/// tick.
		/// </summary>
		private void m_WatchDog_Tick(object sender, EventArgs e)
		{
			bool bRestart = false;

			m_WatchDog.Stop();

			switch (m_eState)
			{
				// The device was reached: escape, then "port" (multiplexed) or c_bCmd (not
				// multiplexed), then wait one tick for a reply.
				case AutoDetectState.ePORT_CONNECTED:
					if (m_nCfgMultiplex)
					{
						SendBytes(c_bEsc);
						SendBytes("port");
					}
					else
					{
						SendBytes(c_bEsc);
						SendBytes(c_bCmd);
					}

					m_eState = AutoDetectState.eCMD_MODE_SENT;
					bRestart = true;
					break;
				// Still in this state one tick later means no banner and no port reply arrived, so
				// the next candidate is tried.
				case AutoDetectState.eCMD_MODE_SENT:
					m_eState = AutoDetectState.eNEXT_PORT_SETTINGS;
					bRestart = true;
					break;
				case AutoDetectState.eNEXT_PORT_SETTINGS:
					if (m_nPortIndex != -1)
					{
						// Drops the head and applies the new head, since m_nPortIndex stays 0.
						// Example: with two entries left, the second is tried; when only one is
						// left, detection fails.
						if (m_PortSettingsList.Count > 1)
						{
							m_PortSettingsList.RemoveAt(0);
							CloseConnection();

							if (m_bNsh && m_nCommTypeId != 0)
							{
								cmbNshPortBaud.SelectedIndex = cmbNshPortBaud.FindString(m_PortSettingsList[m_nPortIndex].mBaudRate, cmbNshPortBaud.SelectedIndex);
								m_cmbNshParity.SelectedIndex = m_cmbNshParity.FindString(m_PortSettingsList[m_nPortIndex].mParity, m_cmbNshParity.SelectedIndex);
								m_cmbNshStopBits.SelectedIndex = m_cmbNshStopBits.FindString(m_PortSettingsList[m_nPortIndex].mStopBits, m_cmbNshStopBits.SelectedIndex);
								m_cmbNshDataBits.SelectedIndex = m_cmbNshDataBits.FindString(m_PortSettingsList[m_nPortIndex].mDataBits, m_cmbNshDataBits.SelectedIndex);
								m_bMultiplex = m_PortSettingsList[m_nPortIndex].bMultiplex;
								System.Threading.Thread.Sleep(250);
							}
							else
							{
								cmbBaud.SelectedIndex = cmbBaud.FindString(m_PortSettingsList[m_nPortIndex].mBaudRate, cmbBaud.SelectedIndex);
								cmbParity.SelectedIndex = cmbParity.FindString(m_PortSettingsList[m_nPortIndex].mParity, cmbParity.SelectedIndex);
								cmbStop.SelectedIndex = cmbStop.FindString(m_PortSettingsList[m_nPortIndex].mStopBits, cmbStop.SelectedIndex);
								cmbDataBits.SelectedIndex = cmbDataBits.FindString(m_PortSettingsList[m_nPortIndex].mDataBits, cmbDataBits.SelectedIndex);
								m_bMultiplex = m_PortSettingsList[m_nPortIndex].bMultiplex;
							}

							OpenConnection();
						}
						else
						{
							m_eState = AutoDetectState.eAUTODETECT_FAILED;
						}
						bRestart = true;
					}
					else
					{
						// Plain network allows one retry without multiplexing: close, pause 100
						// ms, reopen with m_bMultiplex false, and fail on the next attempt.
						if (nNetCounter == 0)
						{
							CloseConnection();
							System.Threading.Thread.Sleep(100);
							m_bMultiplex = false;
							OpenConnection();
							nNetCounter++;
						}
						else
						{
							m_eState = AutoDetectState.eAUTODETECT_FAILED;
						}
						bRestart = true;
					}
					break;
				// The banner was seen, so the device is asked for its command port.
				case AutoDetectState.eLODESTAR_FOUND:
					FireStatusInfo("Sending Port command", true);
					m_dNoReplyCount = 0;
					SendBytes("port");
					m_eState = AutoDetectState.ePORT_CMD_SENT;
					bRestart = true;
					break;
				// The "port" command is sent once more, and detection fails on the second tick
				// without a reply.
				case AutoDetectState.ePORT_CMD_SENT:
					m_dNoReplyCount++;

					if (m_dNoReplyCount >= 2)
						m_eState = AutoDetectState.eAUTODETECT_FAILED;
					else
						SendBytes("port");

					bRestart = true;
					break;
				// A network command port needs no serial comparison and counts as a match at once;
				// a UART port is checked with "op <port> list".
				case AutoDetectState.eLODESTAR_PORT_DETECTED:
					if (m_sThisPort.Contains("NET TCP"))
					{
						m_eState = AutoDetectState.eLODESTAR_OP_LIST_MATCHES;
					}
					else
					{
						FireStatusInfo("Sending Op List command", true);
						SendBytes(string.Concat("op ", m_sThisPort, " list"));
						m_dNoReplyCount = 0;
						m_eState = AutoDetectState.eOP_LIST_SENT;
					}
					bRestart = true;
					break;
				case AutoDetectState.eOP_LIST_SENT:
					m_dNoReplyCount++;

					if (m_dNoReplyCount >= 2)
						m_eState = AutoDetectState.eAUTODETECT_FAILED;
					else
						SendBytes(string.Concat("op ", m_sThisPort, " list"));

					bRestart = true;
					break;
				// Success, bootloader and failure all close the stream, reset the state to eNONE,
				// show a message and clear please-wait, and leave the timer stopped.
				case AutoDetectState.eLODESTAR_OP_LIST_MATCHES:
					CloseConnection();
					m_eState = AutoDetectState.eNONE;
					StringBuilder sm = new StringBuilder();
					sm.AppendFormat("Lodestar detected on {0} port.", (m_nCommTypeId == 0) ? cmbPortList.SelectedItem.ToString() : tbIpAddress.Text + "-" + tbSocketId.Text);
					sm.AppendLine();
					sm.AppendFormat("Please click on OK to configure Lodestar.");
					sm.AppendLine();
					MessageBox.Show(sm.ToString(), "Lodestar Detected...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					FireStatusInfo("", false);
					break;
				case AutoDetectState.eLODESTAR_IN_BOOTLOADER_MODE:
					CloseConnection();
					m_eState = AutoDetectState.eNONE;
					StringBuilder sm2 = new StringBuilder();
					sm2.AppendFormat("Lodestar is in Bootloader mode on {0} port.", (m_nCommTypeId == 0) ? cmbPortList.SelectedItem.ToString() : tbIpAddress.Text + "-" + tbSocketId.Text);
					sm2.AppendLine();
					sm2.AppendFormat("Please click on OK button to download");
					sm2.AppendLine();
					sm2.AppendFormat("firmware / reset to factory default.");
					sm2.AppendLine();
					MessageBox.Show(sm2.ToString(), "Lodestar Detected...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					FireStatusInfo("", false);
					break;
				case AutoDetectState.eAUTODETECT_FAILED:
					CloseConnection();
					m_eState = AutoDetectState.eNONE;
					MessageBox.Show("Failed to connect to a Lodestar on " +
						((m_nCommTypeId == 0) ? cmbPortList.SelectedItem.ToString() : (tbIpAddress.Text + " - " + tbSocketId.Text)) +
						" port." + Environment.NewLine + "Please check cable or try another port." + Environment.NewLine,
						"Failed to connect...",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					FireStatusInfo("", false);
					break;
				// Waiting for the connection result only restarts the timer.
				case AutoDetectState.eCONNECT:
				case AutoDetectState.eCONNECTING:
					bRestart = true;
					break;
				default:
					break;
			}

			if (bRestart)
				m_WatchDog.Start();
		}

		/// <summary>
		/// Releases the designer components, including the watchdog timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and wires their events, including the shared SelectedIndexChanged
		/// handler for the four NSH setting combos. The watchdog's 2500 ms interval set here is
		/// replaced on each Auto Detect click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.tcConnection = new global::System.Windows.Forms.TabControl();
			this.tabPage1 = new global::System.Windows.Forms.TabPage();
			this.lblStopBits = new global::System.Windows.Forms.Label();
			this.cmbStop = new global::System.Windows.Forms.ComboBox();
			this.lblParity = new global::System.Windows.Forms.Label();
			this.cmbParity = new global::System.Windows.Forms.ComboBox();
			this.lblDataBits = new global::System.Windows.Forms.Label();
			this.cmbDataBits = new global::System.Windows.Forms.ComboBox();
			this.cmbBaud = new global::System.Windows.Forms.ComboBox();
			this.label4 = new global::System.Windows.Forms.Label();
			this.label2 = new global::System.Windows.Forms.Label();
			this.cmbPortList = new global::System.Windows.Forms.ComboBox();
			this.tabPage2 = new global::System.Windows.Forms.TabPage();
			this.grpNshConfig = new global::System.Windows.Forms.GroupBox();
			this.m_chbNshDataBits = new global::System.Windows.Forms.CheckBox();
			this.m_chbNshStopBits = new global::System.Windows.Forms.CheckBox();
			this.m_chbNshParity = new global::System.Windows.Forms.CheckBox();
			this.m_cmbNshDataBits = new global::System.Windows.Forms.ComboBox();
			this.m_cmbNshStopBits = new global::System.Windows.Forms.ComboBox();
			this.m_cmbNshParity = new global::System.Windows.Forms.ComboBox();
			this.label9 = new global::System.Windows.Forms.Label();
			this.label8 = new global::System.Windows.Forms.Label();
			this.label7 = new global::System.Windows.Forms.Label();
			this.chbPower = new global::System.Windows.Forms.CheckBox();
			this.chbConfigNshBaud = new global::System.Windows.Forms.CheckBox();
			this.cmbNshPortBaud = new global::System.Windows.Forms.ComboBox();
			this.label6 = new global::System.Windows.Forms.Label();
			this.cmbNshPort = new global::System.Windows.Forms.ComboBox();
			this.label5 = new global::System.Windows.Forms.Label();
			this.cbNsh = new global::System.Windows.Forms.CheckBox();
			this.label1 = new global::System.Windows.Forms.Label();
			this.label3 = new global::System.Windows.Forms.Label();
			this.tbSocketId = new global::System.Windows.Forms.TextBox();
			this.tbIpAddress = new global::System.Windows.Forms.TextBox();
			this.m_btnAutoFind = new global::System.Windows.Forms.Button();
			this.m_WatchDog = new global::System.Windows.Forms.Timer(this.components);
			this.tcConnection.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.grpNshConfig.SuspendLayout();
			this.SuspendLayout();
			this.tcConnection.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.tcConnection.Appearance = global::System.Windows.Forms.TabAppearance.Buttons;
			this.tcConnection.Controls.Add(this.tabPage1);
			this.tcConnection.Controls.Add(this.tabPage2);
			this.tcConnection.Location = new global::System.Drawing.Point(0, 0);
			this.tcConnection.Name = "tcConnection";
			this.tcConnection.SelectedIndex = 0;
			this.tcConnection.Size = new global::System.Drawing.Size(263, 283);
			this.tcConnection.TabIndex = 8;
			this.tabPage1.Controls.Add(this.lblStopBits);
			this.tabPage1.Controls.Add(this.cmbStop);
			this.tabPage1.Controls.Add(this.lblParity);
			this.tabPage1.Controls.Add(this.cmbParity);
			this.tabPage1.Controls.Add(this.lblDataBits);
			this.tabPage1.Controls.Add(this.cmbDataBits);
			this.tabPage1.Controls.Add(this.cmbBaud);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.cmbPortList);
			this.tabPage1.Location = new global::System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new global::System.Drawing.Size(255, 254);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Serial";
			this.tabPage1.UseVisualStyleBackColor = true;
			this.lblStopBits.AutoSize = true;
			this.lblStopBits.Location = new global::System.Drawing.Point(15, 124);
			this.lblStopBits.Name = "lblStopBits";
			this.lblStopBits.Size = new global::System.Drawing.Size(52, 13);
			this.lblStopBits.TabIndex = 9;
			this.lblStopBits.Text = "Stop Bits:";
			this.cmbStop.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStop.FormattingEnabled = true;
			this.cmbStop.Items.AddRange(new object[] { "1", "2" });
			this.cmbStop.Location = new global::System.Drawing.Point(73, 121);
			this.cmbStop.Name = "cmbStop";
			this.cmbStop.Size = new global::System.Drawing.Size(107, 21);
			this.cmbStop.TabIndex = 8;
			this.lblParity.AutoSize = true;
			this.lblParity.Location = new global::System.Drawing.Point(31, 97);
			this.lblParity.Name = "lblParity";
			this.lblParity.Size = new global::System.Drawing.Size(36, 13);
			this.lblParity.TabIndex = 7;
			this.lblParity.Text = "Parity:";
			this.cmbParity.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbParity.FormattingEnabled = true;
			this.cmbParity.Items.AddRange(new object[] { "None", "Odd", "Even" });
			this.cmbParity.Location = new global::System.Drawing.Point(73, 94);
			this.cmbParity.Name = "cmbParity";
			this.cmbParity.Size = new global::System.Drawing.Size(107, 21);
			this.cmbParity.TabIndex = 6;
			this.lblDataBits.AutoSize = true;
			this.lblDataBits.Location = new global::System.Drawing.Point(14, 70);
			this.lblDataBits.Name = "lblDataBits";
			this.lblDataBits.Size = new global::System.Drawing.Size(53, 13);
			this.lblDataBits.TabIndex = 5;
			this.lblDataBits.Text = "Data Bits:";
			this.cmbDataBits.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDataBits.FormattingEnabled = true;
			this.cmbDataBits.Items.AddRange(new object[] { "7", "8" });
			this.cmbDataBits.Location = new global::System.Drawing.Point(73, 67);
			this.cmbDataBits.Name = "cmbDataBits";
			this.cmbDataBits.Size = new global::System.Drawing.Size(107, 21);
			this.cmbDataBits.TabIndex = 4;
			this.cmbBaud.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBaud.FormattingEnabled = true;
			this.cmbBaud.Location = new global::System.Drawing.Point(73, 40);
			this.cmbBaud.Name = "cmbBaud";
			this.cmbBaud.Size = new global::System.Drawing.Size(107, 21);
			this.cmbBaud.TabIndex = 3;
			this.label4.AutoSize = true;
			this.label4.Location = new global::System.Drawing.Point(6, 43);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(61, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Baud Rate:";
			this.label2.AutoSize = true;
			this.label2.Location = new global::System.Drawing.Point(6, 16);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(61, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Comm Port:";
			this.cmbPortList.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPortList.FormattingEnabled = true;
			this.cmbPortList.Location = new global::System.Drawing.Point(73, 13);
			this.cmbPortList.Name = "cmbPortList";
			this.cmbPortList.Size = new global::System.Drawing.Size(107, 21);
			this.cmbPortList.TabIndex = 0;
			this.tabPage2.Controls.Add(this.grpNshConfig);
			this.tabPage2.Controls.Add(this.cbNsh);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.tbSocketId);
			this.tabPage2.Controls.Add(this.tbIpAddress);
			this.tabPage2.Location = new global::System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new global::System.Drawing.Size(255, 254);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "IP";
			this.tabPage2.UseVisualStyleBackColor = true;
			this.grpNshConfig.Controls.Add(this.m_chbNshDataBits);
			this.grpNshConfig.Controls.Add(this.m_chbNshStopBits);
			this.grpNshConfig.Controls.Add(this.m_chbNshParity);
			this.grpNshConfig.Controls.Add(this.m_cmbNshDataBits);
			this.grpNshConfig.Controls.Add(this.m_cmbNshStopBits);
			this.grpNshConfig.Controls.Add(this.m_cmbNshParity);
			this.grpNshConfig.Controls.Add(this.label9);
			this.grpNshConfig.Controls.Add(this.label8);
			this.grpNshConfig.Controls.Add(this.label7);
			this.grpNshConfig.Controls.Add(this.chbPower);
			this.grpNshConfig.Controls.Add(this.chbConfigNshBaud);
			this.grpNshConfig.Controls.Add(this.cmbNshPortBaud);
			this.grpNshConfig.Controls.Add(this.label6);
			this.grpNshConfig.Controls.Add(this.cmbNshPort);
			this.grpNshConfig.Controls.Add(this.label5);
			this.grpNshConfig.Enabled = false;
			this.grpNshConfig.Location = new global::System.Drawing.Point(9, 83);
			this.grpNshConfig.Name = "grpNshConfig";
			this.grpNshConfig.Size = new global::System.Drawing.Size(240, 165);
			this.grpNshConfig.TabIndex = 8;
			this.grpNshConfig.TabStop = false;
			this.grpNshConfig.Text = "NSH Config";
			this.m_chbNshDataBits.AutoSize = true;
			this.m_chbNshDataBits.Location = new global::System.Drawing.Point(149, 75);
			this.m_chbNshDataBits.Name = "m_chbNshDataBits";
			this.m_chbNshDataBits.Size = new global::System.Drawing.Size(71, 17);
			this.m_chbNshDataBits.TabIndex = 21;
			this.m_chbNshDataBits.Text = "Configure";
			this.m_chbNshDataBits.UseVisualStyleBackColor = true;
			this.m_chbNshDataBits.CheckedChanged += new global::System.EventHandler(this.m_chbNshDataBits_CheckedChanged);
			this.m_chbNshStopBits.AutoSize = true;
			this.m_chbNshStopBits.Location = new global::System.Drawing.Point(149, 129);
			this.m_chbNshStopBits.Name = "m_chbNshStopBits";
			this.m_chbNshStopBits.Size = new global::System.Drawing.Size(71, 17);
			this.m_chbNshStopBits.TabIndex = 20;
			this.m_chbNshStopBits.Text = "Configure";
			this.m_chbNshStopBits.UseVisualStyleBackColor = true;
			this.m_chbNshStopBits.CheckedChanged += new global::System.EventHandler(this.m_chbNshStopBits_CheckedChanged);
			this.m_chbNshParity.AutoSize = true;
			this.m_chbNshParity.Location = new global::System.Drawing.Point(149, 102);
			this.m_chbNshParity.Name = "m_chbNshParity";
			this.m_chbNshParity.Size = new global::System.Drawing.Size(71, 17);
			this.m_chbNshParity.TabIndex = 19;
			this.m_chbNshParity.Text = "Configure";
			this.m_chbNshParity.UseVisualStyleBackColor = true;
			this.m_chbNshParity.CheckedChanged += new global::System.EventHandler(this.m_chbNshParity_CheckedChanged);
			this.m_cmbNshDataBits.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cmbNshDataBits.Enabled = false;
			this.m_cmbNshDataBits.FormattingEnabled = true;
			this.m_cmbNshDataBits.Items.AddRange(new object[] { "7", "8" });
			this.m_cmbNshDataBits.Location = new global::System.Drawing.Point(64, 73);
			this.m_cmbNshDataBits.Name = "m_cmbNshDataBits";
			this.m_cmbNshDataBits.Size = new global::System.Drawing.Size(79, 21);
			this.m_cmbNshDataBits.TabIndex = 18;
			this.m_cmbNshDataBits.SelectedIndexChanged += new global::System.EventHandler(this.SelectedIndexChanged);
			this.m_cmbNshStopBits.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cmbNshStopBits.Enabled = false;
			this.m_cmbNshStopBits.FormattingEnabled = true;
			this.m_cmbNshStopBits.Items.AddRange(new object[] { "1", "2" });
			this.m_cmbNshStopBits.Location = new global::System.Drawing.Point(64, 127);
			this.m_cmbNshStopBits.Name = "m_cmbNshStopBits";
			this.m_cmbNshStopBits.Size = new global::System.Drawing.Size(79, 21);
			this.m_cmbNshStopBits.TabIndex = 17;
			this.m_cmbNshStopBits.SelectedIndexChanged += new global::System.EventHandler(this.SelectedIndexChanged);
			this.m_cmbNshParity.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cmbNshParity.Enabled = false;
			this.m_cmbNshParity.FormattingEnabled = true;
			this.m_cmbNshParity.Items.AddRange(new object[] { "None", "Odd", "Even" });
			this.m_cmbNshParity.Location = new global::System.Drawing.Point(64, 100);
			this.m_cmbNshParity.Name = "m_cmbNshParity";
			this.m_cmbNshParity.Size = new global::System.Drawing.Size(79, 21);
			this.m_cmbNshParity.TabIndex = 16;
			this.m_cmbNshParity.SelectedIndexChanged += new global::System.EventHandler(this.SelectedIndexChanged);
			this.label9.AutoSize = true;
			this.label9.Location = new global::System.Drawing.Point(6, 76);
			this.label9.Name = "label9";
			this.label9.Size = new global::System.Drawing.Size(53, 13);
			this.label9.TabIndex = 15;
			this.label9.Text = "Data Bits:";
			this.label8.AutoSize = true;
			this.label8.Location = new global::System.Drawing.Point(6, 129);
			this.label8.Name = "label8";
			this.label8.Size = new global::System.Drawing.Size(52, 13);
			this.label8.TabIndex = 14;
			this.label8.Text = "Stop Bits:";
			this.label7.AutoSize = true;
			this.label7.Location = new global::System.Drawing.Point(6, 103);
			this.label7.Name = "label7";
			this.label7.Size = new global::System.Drawing.Size(36, 13);
			this.label7.TabIndex = 13;
			this.label7.Text = "Parity:";
			this.chbPower.AutoSize = true;
			this.chbPower.Location = new global::System.Drawing.Point(149, 20);
			this.chbPower.Name = "chbPower";
			this.chbPower.Size = new global::System.Drawing.Size(61, 17);
			this.chbPower.TabIndex = 12;
			this.chbPower.Text = "48v On";
			this.chbPower.UseVisualStyleBackColor = true;
			this.chbPower.CheckedChanged += new global::System.EventHandler(this.chbPower_CheckedChanged);
			this.chbConfigNshBaud.AutoSize = true;
			this.chbConfigNshBaud.Location = new global::System.Drawing.Point(149, 48);
			this.chbConfigNshBaud.Name = "chbConfigNshBaud";
			this.chbConfigNshBaud.Size = new global::System.Drawing.Size(71, 17);
			this.chbConfigNshBaud.TabIndex = 11;
			this.chbConfigNshBaud.Text = "Configure";
			this.chbConfigNshBaud.UseVisualStyleBackColor = true;
			this.chbConfigNshBaud.CheckedChanged += new global::System.EventHandler(this.chbConfigNshBaud_CheckedChanged);
			this.cmbNshPortBaud.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNshPortBaud.Enabled = false;
			this.cmbNshPortBaud.FormattingEnabled = true;
			this.cmbNshPortBaud.Location = new global::System.Drawing.Point(64, 46);
			this.cmbNshPortBaud.Name = "cmbNshPortBaud";
			this.cmbNshPortBaud.Size = new global::System.Drawing.Size(79, 21);
			this.cmbNshPortBaud.TabIndex = 10;
			this.cmbNshPortBaud.SelectedIndexChanged += new global::System.EventHandler(this.SelectedIndexChanged);
			this.label6.AutoSize = true;
			this.label6.Location = new global::System.Drawing.Point(6, 48);
			this.label6.Name = "label6";
			this.label6.Size = new global::System.Drawing.Size(61, 13);
			this.label6.TabIndex = 9;
			this.label6.Text = "Baud Rate:";
			this.cmbNshPort.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNshPort.FormattingEnabled = true;
			this.cmbNshPort.Location = new global::System.Drawing.Point(64, 18);
			this.cmbNshPort.Name = "cmbNshPort";
			this.cmbNshPort.Size = new global::System.Drawing.Size(79, 21);
			this.cmbNshPort.TabIndex = 8;
			this.cmbNshPort.SelectedIndexChanged += new global::System.EventHandler(this.cmbNshPort_SelectedIndexChanged);
			this.label5.AutoSize = true;
			this.label5.Location = new global::System.Drawing.Point(6, 21);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(55, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "NSH Port:";
			this.cbNsh.AutoSize = true;
			this.cbNsh.Location = new global::System.Drawing.Point(9, 60);
			this.cbNsh.Name = "cbNsh";
			this.cbNsh.Size = new global::System.Drawing.Size(108, 17);
			this.cbNsh.TabIndex = 6;
			this.cbNsh.Text = "Connect To NSH";
			this.cbNsh.UseVisualStyleBackColor = true;
			this.cbNsh.CheckedChanged += new global::System.EventHandler(this.cbNsh_CheckedChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(6, 12);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(61, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "IP Address:";
			this.label3.AutoSize = true;
			this.label3.Location = new global::System.Drawing.Point(6, 37);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(56, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Socket Id:";
			this.tbSocketId.Location = new global::System.Drawing.Point(73, 34);
			this.tbSocketId.Name = "tbSocketId";
			this.tbSocketId.Size = new global::System.Drawing.Size(64, 20);
			this.tbSocketId.TabIndex = 5;
			this.tbIpAddress.Location = new global::System.Drawing.Point(73, 9);
			this.tbIpAddress.Name = "tbIpAddress";
			this.tbIpAddress.Size = new global::System.Drawing.Size(143, 20);
			this.tbIpAddress.TabIndex = 4;
			this.m_btnAutoFind.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
			this.m_btnAutoFind.Location = new global::System.Drawing.Point(159, 285);
			this.m_btnAutoFind.Name = "m_btnAutoFind";
			this.m_btnAutoFind.Size = new global::System.Drawing.Size(94, 37);
			this.m_btnAutoFind.TabIndex = 12;
			this.m_btnAutoFind.Text = "Auto Detect...";
			this.m_btnAutoFind.UseVisualStyleBackColor = true;
			this.m_btnAutoFind.Click += new global::System.EventHandler(this.m_btnAutoFind_Click);
			this.m_WatchDog.Interval = 2500;
			this.m_WatchDog.Tick += new global::System.EventHandler(this.m_WatchDog_Tick);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.m_btnAutoFind);
			base.Controls.Add(this.tcConnection);
			base.MinimumSize = new global::System.Drawing.Size(263, 238);
			base.Name = "ucPortConfig";
			base.Size = new global::System.Drawing.Size(263, 325);
			base.Load += new global::System.EventHandler(this.ucPortConfig_Load);
			this.tcConnection.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.grpNshConfig.ResumeLayout(false);
			this.grpNshConfig.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
