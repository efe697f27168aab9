using QueueProgressBarForm;

using Ixmebex.HubHelper;


using FeedPages;

using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Net;




using PageInterfaces;
using SystemPage;
using System.Text.RegularExpressions;
using System.Threading;


namespace TeldetraConsole
{
	public class ucTerminal : UserControl
	{
		private delegate void ProgressBarDelegate(int nLen);

		private List<string> commandHistory = new List<string>();

		private int historyPointer;

		private string currentCommand = string.Empty;

		protected ushort m_MaxNumLines = 500;

		private bool bAckReceived = true;

		private List<CommandSet> m_lsRegEx;

		private bool m_bSettingCommandMode;

		protected Queue<string> m_cmdQueue = new Queue<string>();

		protected System.Timers.Timer m_tmCmd;

		private ProgressBarDelegate m_QueueStateEvent;

		private fmProgress m_fmProgress;

		private IContainer components;

		private SplitContainer splitContainer1;

		private ListView lvTerminal;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private SplitContainer splitContainer2;

		private TextBox tbCmd;

		private ImageList ilConnectionStatus;

		private Button btnLoad;

		private OpenFileDialog ofdLoadFile;

		private Button btnBinFile;

		private CheckBox cbCommandMode;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem copySelectionCtrlCToolStripMenuItem;

		private ToolStripMenuItem copyToCommandBoxToolStripMenuItem;


		private ILodestar Port
		{
			get
			{
				return GenericPage.s_Port;
			}
		}
		public ucTerminal()
		{
			InitializeComponent();
		}

		public void Initialise()
		{
			ResizeMessageColumn();
			if (Port != null)
			{
				InitialiseLoadRegex();
				LodestarCfg.SubscribeToReceiveLine(AddLine);
			}
		}

		private void InitialiseLoadRegex()
		{
			if (m_lsRegEx != null)
			{
				m_lsRegEx.Clear();
			}
			else
			{
				m_lsRegEx = new List<CommandSet>(10);
			}
			InitMultiplex();
			InitSerialResp();
			InitNet();
			InitSysLoadFactory();
			InitBaudResp();
		}

		private void InitNet()
		{
			CommandSet candidate = new CommandSet("SYS NET (?<IpAddress>[0-9]+\\.[0-9]+\\.[0-9]+\\.[0-9]+)[ ]*(?<SubNet>[0-9]+\\.[0-9]+\\.[0-9]+\\.[0-9]+)?", "Network settings");
			candidate.m_lsParams.Add(new ParseCfgParam("IpAddress"));
			m_lsRegEx.Add(candidate);
		}

		private void InitSerialResp()
		{
			CommandSet candidate = new CommandSet("OP[ ]*(?<PortNo>[0-9]{1})[ ]*SER[ ]*(?<Baud>[0-9]+)[ ]*(?<Data>[78])[ ]*(?<Parity>[NOE])[ ]*(?<Stop>[12])", "Output message serial settings");
			candidate.m_lsParams.Add(new ParseCfgParam("PortNo"));
			candidate.m_lsParams.Add(new ParseCfgParam("Baud"));
			candidate.m_lsParams.Add(new ParseCfgParam("Data"));
			candidate.m_lsParams.Add(new ParseCfgParam("Parity"));
			candidate.m_lsParams.Add(new ParseCfgParam("Stop"));
			m_lsRegEx.Add(candidate);
		}

		private void InitStopResp()
		{
			CommandSet candidate = new CommandSet("OP[ ]*(?<PortNo>[0-9]{1})[ ]*STOP[ ]*(?<Stop>[12])", "Output message serial settings");
			candidate.m_lsParams.Add(new ParseCfgParam("PortNo"));
			candidate.m_lsParams.Add(new ParseCfgParam("Stop"));
			m_lsRegEx.Add(candidate);
		}

		private void InitParityResp()
		{
			CommandSet candidate = new CommandSet("OP[ ]*(?<PortNo>[0-9]{1})[ ]*PAR[ ]*(?<Parity>[NOE])", "Output message serial settings");
			candidate.m_lsParams.Add(new ParseCfgParam("PortNo"));
			candidate.m_lsParams.Add(new ParseCfgParam("Parity"));
			m_lsRegEx.Add(candidate);
		}

		private void InitBaudResp()
		{
			CommandSet candidate = new CommandSet("OP[ ]*(?<PortNo>[0-9]{1})[ ]*BAUD[ ]*(?<Baud>[0-9]+)", "Output message serial settings");
			candidate.m_lsParams.Add(new ParseCfgParam("PortNo"));
			candidate.m_lsParams.Add(new ParseCfgParam("Baud"));
			m_lsRegEx.Add(candidate);
		}

		private void InitDataResp()
		{
			CommandSet candidate = new CommandSet("OP[ ]*(?<PortNo>[0-9]{1})[ ]*DATA[ ]*(?<Data>[78])", "Output message serial settings");
			candidate.m_lsParams.Add(new ParseCfgParam("PortNo"));
			candidate.m_lsParams.Add(new ParseCfgParam("Data"));
			m_lsRegEx.Add(candidate);
		}

		private void InitSysLoadFactory()
		{
			CommandSet candidate = new CommandSet("(?<LoadFactory>(SYS[ ]LOAD[ ]FACTORY))", "Sys Load Factory");
			candidate.m_lsParams.Add(new ParseCfgParam("LoadFactory"));
			m_lsRegEx.Add(candidate);
		}

		private void InitMultiplex()
		{
			CommandSet candidate = new CommandSet("OP (?<PortNo>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\\.[0-9]+\\.[0-9]+\\.[0-9]+)[ ]+)?MULTIPLEX (?<Mplex>[0-1]+)", "Network Port settings");
			candidate.m_lsParams.Add(new ParseCfgParam("PortNo"));
			candidate.m_lsParams.Add(new ParseCfgParam("Mplex"));
			m_lsRegEx.Add(candidate);
			CommandSet candidate2 = new CommandSet("OP[ ]*(?<PortNo>[0-9]{1})[ ]*MULTIPLEX[ ]*(?<Mplex>(1|0))", "Output message settings");
			candidate2.m_lsParams.Add(new ParseCfgParam("PortNo"));
			candidate2.m_lsParams.Add(new ParseCfgParam("Mplex"));
			m_lsRegEx.Add(candidate2);
		}

		private void AddLine(string sMsg)
		{
			if (InvokeRequired)
			{
				Invoke(new GenericPage.ReceiveLine(AddLine), sMsg);
				return;
			}
			ListViewItem newItem = null;
			newItem = new ListViewItem(DateTime.UtcNow.ToString("o").Replace('T', ' ').Replace('Z', ' '));
			newItem.SubItems.Add(sMsg);
			if (lvTerminal.Items.Count > m_MaxNumLines)
			{
				lvTerminal.Items.RemoveAt(0);
			}
			lvTerminal.Items.Add(newItem);
			lvTerminal.EnsureVisible(lvTerminal.Items.Count - 1);
			m_bSettingCommandMode = true;
			cbCommandMode.Checked = Port.isCommandMode();
			m_bSettingCommandMode = false;
		}

		private void tbCmd_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				string sCmd = tbCmd.Text;
				AddLine(sCmd);
				AddCommand(sCmd.ToUpper());
				tbCmd.Text = "";
				commandHistory.Add(sCmd);
			}
			historyPointer = commandHistory.Count;
		}

		private void tbCmd_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				if (historyPointer == commandHistory.Count)
				{
					currentCommand = tbCmd.Text;
				}
				if (historyPointer > 0)
				{
					historyPointer--;
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				if (historyPointer == commandHistory.Count)
				{
					currentCommand = tbCmd.Text;
				}
				if (historyPointer < commandHistory.Count)
				{
					historyPointer++;
				}
			}
			else
			{
				return;
			}
			if (historyPointer == commandHistory.Count)
			{
				tbCmd.Text = currentCommand;
			}
			else
			{
				tbCmd.Text = commandHistory[historyPointer];
			}
			tbCmd.SelectionStart = tbCmd.Text.Length;

			// Prevent dreaded 'ding' from occuring
			e.Handled = true;
			e.SuppressKeyPress = true;
		}

		private void ucTerminal_Load(object sender, EventArgs e)
		{
			if (!base.DesignMode)
			{
				Initialise();
			}
		}

		private void ucTerminal_VisibleChanged(object sender, EventArgs e)
		{
			if (Port != null)
			{
				m_bSettingCommandMode = true;
				cbCommandMode.Checked = Port.isCommandMode();
				m_bSettingCommandMode = false;
			}
		}

		private void btnLoad_Click(object sender, EventArgs e)
		{
			if (ofdLoadFile.ShowDialog() == DialogResult.OK)
			{
				var fs = ofdLoadFile.OpenFile();
				if (fs != null)
				{
					var data = StreamToByte(fs);

					var lines = new System.Text.ASCIIEncoding().GetString(data).Split('\n');
					foreach (string line in lines)
					{
						Port.SendCmd(line);
					}
				}
				fs.Close();
			}
		}

		private byte[] StreamToByte(System.IO.Stream s)
		{
			s.Position = 0;

			byte[] b = new byte[s.Length];
			int count = (int)s.Length;

			int size = 0;
			int offset = 0;
			while (count > 0)
			{
				size = s.Read(b, offset, count);
				if (size == 0)
				{
					break;
				}
				offset += size;
				count -= size;
			}
			s.Close();
			return b;
		}

		private void btnBinFile_Click(object sender, EventArgs e)
		{
			if (ofdLoadFile.ShowDialog() == DialogResult.OK)
			{
				var fs = ofdLoadFile.OpenFile();
				if (fs != null)
				{
					Ixmebex.HubHelper.Telegram tg = new Ixmebex.HubHelper.Telegram();
					tg.m_MsgTag = new Ixmebex.HubHelper.TelegramUid(64, 253);
					tg.Packet = StreamToByte(fs);
					Port.SendTelegram(tg);
				}
				fs.Close();
			}
		}

		private void cbCommandMode_CheckedChanged(object sender, EventArgs e)
		{
			if (!m_bSettingCommandMode)
			{
				if (cbCommandMode.Checked)
				{
					Port.SetCommandMode(true);
				}
				else
				{
					Port.SetEscape(true);
				}
			}
		}

		private void ucTerminal_EnabledChanged(object sender, EventArgs e)
		{
			if (Port != null)
			{
				m_bSettingCommandMode = true;
				cbCommandMode.Checked = Port.isCommandMode();
				m_bSettingCommandMode = false;
			}
		}

		private bool SendCommand(string str)
		{
			if (!string.IsNullOrEmpty(str) && !str.Contains("//"))
			{
				bool bParamsSet = false;
				foreach (CommandSet cs in m_lsRegEx)
				{
					if (cs.m_RegEx.IsMatch(str))
					{
						if (!bParamsSet)
						{
							MatchCollection mc = cs.m_RegEx.Matches(str);
							foreach (Match m in mc)
							{
								if (cs.ParseCmds(m))
								{
									bParamsSet = SetParams(cs, str);
									break;
								}
							}
							continue;
						}
						break;
					}
				}
				if (!bParamsSet)
				{
					Port.SendCmdNow(str);
					Thread.Sleep(0);
				}
				return !bParamsSet;
			}
			return false;
		}

		private bool SetParams(CommandSet cs, string sMsg)
		{
			ushort nPortNo = 0;
			string sBaud = "";
			string sParity = "";
			string sData = "";
			string sStop = "";
			bool bBaudSet = false;
			bool bDataSet = false;
			bool bStopSet = false;
			bool bParitySet = false;
			bool bMplexSet = false;
			bool bNetSet = false;
			bool bLoadFactory = false;
			string sIp = string.Empty;

			bool bAValueSet = false;

			foreach (ParseCfgParam param in cs.m_lsParams)
			{
				switch (param.m_sName)
				{
					case "Baud":
					{
						sBaud = param.sValue;
						bBaudSet = true;
						break;
					}
					case "PortNo":
					{
						nPortNo = Convert.ToUInt16(param.sValue);
						break;
					}
					case "Mplex":
					{
						bMplexSet = param.sValue == "1";
						bNetSet = true;
						break;
					}
					case "IpAddress":
					{
						sIp = param.sValue;
						break;
					}
					case "LoadFactory":
					{
						bLoadFactory = true;
						break;
					}
					case "Stop":
					{
						bStopSet = true;
						sStop = param.sValue;
						break;
					}
					case "Data":
					{
						bDataSet = true;
						sData = param.sValue;
						break;
					}
					case "Parity":
					{
						bParitySet = true;
						switch (param.sValue.ToUpper())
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
					}
				}
			}
			SystemCfg sCfg = SystemCfg.GetCfg();
			if (bLoadFactory)
			{
				Port.SendCmdNow(sMsg);

				System.Threading.Thread.Sleep(1000);
				SystemPage.ucSystem.ResetPortConfig(false);
				if (sCfg.isOurPortSerial())
				{
					SystemPage.ucSystem.ResetPortConfig("9600", "None", "1", "8");
				}
				else
				{
					// Try to parse the ip
					IPAddress dcIp;
					if (IPAddress.TryParse("192.168.179.50", out dcIp))
					{
						SystemPage.ucSystem.ResetPortConfig(dcIp, Convert.ToUInt32(sCfg.m_sThisPort));
					}
				}
				bAValueSet = true;
			}
			if (Convert.ToInt32(sCfg.m_sThisPort) == nPortNo)
			{
				if (bNetSet)
				{
					Port.SendCmdNow(sMsg);
					Thread.Sleep(0);
					SystemPage.ucSystem.ResetPortConfig(bMplexSet);
					bAValueSet = true;
				}
				if (bBaudSet || bParitySet || bStopSet || bDataSet)
				{
					Port.SendCmdNow(sMsg);
					Thread.Sleep(0);
					SystemPage.ucSystem.ResetPortConfig(sBaud, sParity, sStop, sData);
					bAValueSet = true;
				}
			}

			if (!string.IsNullOrEmpty(sIp) && !sCfg.isOurPortSerial())
			{
				IPAddress outIp;
				if (IPAddress.TryParse(sIp, out outIp))
				{
					Port.SendCmdNow(sMsg);
					Thread.Sleep(1000);
					SystemPage.ucSystem.ResetPortConfig(outIp, Convert.ToUInt32(sCfg.m_sThisPort));
				}
				bAValueSet = true;
			}
			return bAValueSet;
		}

		private void AckCommandsResponse(string sMsg)
		{
			if ((sMsg.ToLower().Contains("ok") && sMsg.Length == 4) || (sMsg.ToLower().Contains("not ok") && sMsg.Length == 8))
			{
				bAckReceived = true;
			}
		}

		protected void InitTimer()
		{
			if (m_tmCmd == null)
			{
				m_tmCmd = new System.Timers.Timer(200.0);
				m_tmCmd.Elapsed += m_tmCmd_Elapsed;
			}
			if (m_cmdQueue.Count == 1)
			{
				LodestarPort.SubscribeToCommandResponse(AckCommandsResponse);
				SubscribeToQueueState(QueueHandler);
			}
			m_tmCmd.Start();
		}

		protected void m_tmCmd_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (GenericPage.s_Port != null && bAckReceived && GenericPage.s_Port.GetStatus() == Ixmebex.Communication.ConnectionStatus.Connected && m_cmdQueue.Count > 0)
			{
				string sCmd;
				lock (m_cmdQueue) sCmd = m_cmdQueue.Dequeue();
				FireQueueState(m_cmdQueue.Count);
				bAckReceived = false;
				if (!SendCommand(sCmd))
				{
					bAckReceived = true;
				}
			}
			if (m_cmdQueue.Count == 0)
			{
				FireQueueState(m_cmdQueue.Count);
				bAckReceived = true;
				m_tmCmd.Stop();
				LodestarPort.UnsubscribeFromCommandResponse(AckCommandsResponse);
				UnsubscribeToQueueState(QueueHandler);
			}
		}

		protected void AddCommand(string sCmd)
		{
			lock (m_cmdQueue) m_cmdQueue.Enqueue(sCmd);
			InitTimer();
		}

		private void SubscribeToQueueState(ProgressBarDelegate ev)
		{
			m_QueueStateEvent = (ProgressBarDelegate)System.Delegate.Combine(m_QueueStateEvent, ev);
		}

		private void UnsubscribeToQueueState(ProgressBarDelegate ev)
		{
			m_QueueStateEvent = (ProgressBarDelegate)System.Delegate.Remove(m_QueueStateEvent, ev);
		}

		protected void FireQueueState(int nLen)
		{
			if (m_QueueStateEvent != null)
			{
				m_QueueStateEvent(nLen);
			}
		}

		private void QueueHandler(int nLen)
		{
			if (InvokeRequired)
			{
				this.Invoke(new ProgressBarDelegate(QueueHandler), nLen);
			}
			else
			{
				if (m_fmProgress == null)
				{
					m_fmProgress = new fmProgress();
				}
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
		}

		private void lvTerminal_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				ResizeMessageColumn();
			}
		}

		private void lvTerminalClient_SizeChanged(object sender, EventArgs e)
		{
			ResizeMessageColumn();
		}

		private void ResizeMessageColumn()
		{
			columnHeader2.Width = lvTerminal.ClientSize.Width - columnHeader1.Width;
		}

		private void copySelectionCtrlCToolStripMenuItem_Click(object sender, EventArgs e)
		{
			copySelection();
		}

		private void lvTerminal_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
			{
				copySelection();
			}
		}

		private void copySelection()
		{
			if (lvTerminal.SelectedItems.Count != 0)
			{
				string copyText = "";
				foreach (ListViewItem item in lvTerminal.SelectedItems)
				{
					copyText = copyText + item.SubItems[1].Text + Environment.NewLine;
				}
				Clipboard.SetText(copyText.Trim(Environment.NewLine.ToCharArray()));
			}
		}

		private void copyToCommandBoxToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tbCmd.Text = lvTerminal.SelectedItems[0].SubItems[1].Text;
			historyPointer = commandHistory.Count;
			tbCmd.Focus();
			tbCmd.SelectionStart = tbCmd.Text.Length;
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e)
		{
			copySelectionCtrlCToolStripMenuItem.Visible = lvTerminal.SelectedItems.Count > 0;
			copyToCommandBoxToolStripMenuItem.Visible = lvTerminal.SelectedItems.Count == 1;
			e.Cancel = lvTerminal.SelectedItems.Count == 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucTerminal));
			splitContainer1 = new SplitContainer();
			lvTerminal = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			contextMenu = new ContextMenuStrip(components);
			copySelectionCtrlCToolStripMenuItem = new ToolStripMenuItem();
			splitContainer2 = new SplitContainer();
			cbCommandMode = new CheckBox();
			btnBinFile = new Button();
			btnLoad = new Button();
			tbCmd = new TextBox();
			ilConnectionStatus = new ImageList(components);
			ofdLoadFile = new OpenFileDialog();
			copyToCommandBoxToolStripMenuItem = new ToolStripMenuItem();
			((ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			contextMenu.SuspendLayout();
			((ISupportInitialize)splitContainer2).BeginInit();
			splitContainer2.Panel2.SuspendLayout();
			splitContainer2.SuspendLayout();
			SuspendLayout();
			// 
			// splitContainer1
			// 
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.FixedPanel = FixedPanel.Panel2;
			splitContainer1.IsSplitterFixed = true;
			splitContainer1.Location = new Point(0, 0);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = Orientation.Horizontal;
			splitContainer1.Panel1.Controls.Add(lvTerminal);
			splitContainer1.Panel2.Controls.Add(splitContainer2);
			splitContainer1.Size = new Size(555, 279);
			splitContainer1.SplitterDistance = 228;
			splitContainer1.TabIndex = 0;
			// 
			// lvTerminal
			// 
			lvTerminal.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
			lvTerminal.ContextMenuStrip = contextMenu;
			lvTerminal.Dock = DockStyle.Fill;
			lvTerminal.FullRowSelect = true;
			lvTerminal.GridLines = true;
			lvTerminal.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lvTerminal.HideSelection = false;
			lvTerminal.Location = new Point(0, 0);
			lvTerminal.Name = "lvTerminal";
			lvTerminal.Size = new Size(555, 228);
			lvTerminal.TabIndex = 0;
			lvTerminal.UseCompatibleStateImageBehavior = false;
			lvTerminal.View = View.Details;
			lvTerminal.ColumnWidthChanging += lvTerminal_ColumnWidthChanging;
			lvTerminal.ClientSizeChanged += lvTerminalClient_SizeChanged;
			lvTerminal.KeyDown += lvTerminal_KeyDown;
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "Timestamp";
			columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "Message";
			columnHeader2.Width = 400;
			// 
			// contextMenu
			// 
			contextMenu.Items.AddRange(new ToolStripItem[] { copyToCommandBoxToolStripMenuItem, copySelectionCtrlCToolStripMenuItem });
			contextMenu.Name = "contextMenu";
			contextMenu.Size = new Size(181, 70);
			contextMenu.Opening += contextMenu_Opening;
			// 
			// copySelectionCtrlCToolStripMenuItem
			// 
			copySelectionCtrlCToolStripMenuItem.Name = "copySelectionCtrlCToolStripMenuItem";
			copySelectionCtrlCToolStripMenuItem.Size = new Size(180, 22);
			copySelectionCtrlCToolStripMenuItem.Text = "Copy Selection (Ctrl+C)";
			copySelectionCtrlCToolStripMenuItem.Click += copySelectionCtrlCToolStripMenuItem_Click;
			// 
			// splitContainer2
			// 
			splitContainer2.Dock = DockStyle.Fill;
			splitContainer2.FixedPanel = FixedPanel.Panel1;
			splitContainer2.IsSplitterFixed = true;
			splitContainer2.Location = new Point(0, 0);
			splitContainer2.Name = "splitContainer2";
			splitContainer2.Panel2.Controls.Add(cbCommandMode);
			splitContainer2.Panel2.Controls.Add(btnBinFile);
			splitContainer2.Panel2.Controls.Add(btnLoad);
			splitContainer2.Panel2.Controls.Add(tbCmd);
			splitContainer2.Size = new Size(555, 47);
			splitContainer2.SplitterDistance = 120;
			splitContainer2.SplitterWidth = 1;
			splitContainer2.TabIndex = 0;
			// 
			// cbCommandMode
			// 
			cbCommandMode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			cbCommandMode.AutoSize = true;
			cbCommandMode.Location = new Point(334, 26);
			cbCommandMode.Name = "cbCommandMode";
			cbCommandMode.Size = new Size(103, 17);
			cbCommandMode.TabIndex = 4;
			cbCommandMode.Text = "Command Mode";
			cbCommandMode.UseVisualStyleBackColor = true;
			cbCommandMode.CheckedChanged += cbCommandMode_CheckedChanged;
			// 
			// btnBinFile
			// 
			btnBinFile.Location = new Point(101, 22);
			btnBinFile.Name = "btnBinFile";
			btnBinFile.Size = new Size(92, 23);
			btnBinFile.TabIndex = 3;
			btnBinFile.Text = "Load Binary File";
			btnBinFile.UseVisualStyleBackColor = true;
			btnBinFile.Visible = false;
			btnBinFile.Click += btnBinFile_Click;
			// 
			// btnLoad
			// 
			btnLoad.Location = new Point(3, 22);
			btnLoad.Name = "btnLoad";
			btnLoad.Size = new Size(92, 23);
			btnLoad.TabIndex = 1;
			btnLoad.Text = "Load File";
			btnLoad.UseVisualStyleBackColor = true;
			btnLoad.Visible = false;
			btnLoad.Click += btnLoad_Click;
			// 
			// tbCmd
			// 
			tbCmd.Dock = DockStyle.Top;
			tbCmd.Location = new Point(0, 0);
			tbCmd.Name = "tbCmd";
			tbCmd.Size = new Size(434, 20);
			tbCmd.TabIndex = 0;
			tbCmd.KeyDown += tbCmd_KeyDown;
			tbCmd.KeyPress += tbCmd_KeyPress;
			// 
			// ilConnectionStatus
			// 
			ilConnectionStatus.ImageStream = (ImageListStreamer)resources.GetObject("ilConnectionStatus.ImageStream");
			ilConnectionStatus.TransparentColor = Color.Transparent;
			ilConnectionStatus.Images.SetKeyName(0, "red.ico");
			ilConnectionStatus.Images.SetKeyName(1, "amber.ico");
			ilConnectionStatus.Images.SetKeyName(2, "green.ico");
			// 
			// copyToCommandBoxToolStripMenuItem
			// 
			copyToCommandBoxToolStripMenuItem.Name = "copyToCommandBoxToolStripMenuItem";
			copyToCommandBoxToolStripMenuItem.Size = new Size(180, 22);
			copyToCommandBoxToolStripMenuItem.Text = "Copy to Command box";
			copyToCommandBoxToolStripMenuItem.Click += copyToCommandBoxToolStripMenuItem_Click;
			// 
			// ucTerminal
			// 
			AccessibleName = "Lodestar Terminal";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(splitContainer1);
			Name = "ucTerminal";
			Size = new Size(555, 279);
			Load += ucTerminal_Load;
			EnabledChanged += ucTerminal_EnabledChanged;
			VisibleChanged += ucTerminal_VisibleChanged;
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			contextMenu.ResumeLayout(false);
			splitContainer2.Panel2.ResumeLayout(false);
			splitContainer2.Panel2.PerformLayout();
			((ISupportInitialize)splitContainer2).EndInit();
			splitContainer2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
