/*
 * A Windows Forms dialog edits one hub port's connection as serial, TCP client, TCP server or UDP,
 * and static helpers turn an existing and an edited config into management-port commands. The
 * constructor fills the lists from HubConfigMain and loads the passed IPortConfig into the
 * controls. The Load handler applies the visibility flags and records the starting stream format.
 * GetCfg then builds a fresh config from the controls. UpdatePort, AllInOne and the Check methods
 * compare the edited values with the existing config, send a command when they differ or when no
 * existing config is given, and return whether one was sent; replies go to the ReplyHandler passed
 * in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Ixmebex.FeedPages;
using Ixmebex.Helpers;
using Ixmebex.HubComms;
using Ixmebex.HubConfig;
using Ixmebex.HubHelper;
using Ixmebex.ZalviZo;
using Ixmebex.UISprintConfiguration;

namespace Ixmebex.LsCommsPage
{
	public class PC_Port : Form
	{
		/// <summary>
		/// Read by the Load handler to show the format panel and by IsFormatChanged; ShowFormat can
		/// change it after construction, but the panel's visibility is only set at Load.
		/// </summary>
		private bool m_bShowFormat;

		private readonly bool m_bShowLBLSelection;

		/// <summary>
		/// True when the window title contains "input" in any case, for example "UDP Input"; it
		/// switches UDP to a receive-only layout and config.
		/// </summary>
		private readonly bool m_isInputOnly;

		/// <summary>
		/// The order is a contract: index 0 maps to StreamFormat.Ascii and index 1 to
		/// StreamFormat.Multiplex in ConvertFormatToStream and ConvertStreamFormatToIndex.
		/// </summary>
		public object[] m_oPortFormats = new object[2]
		{
			PortFormats.ASCII,
			PortFormats.Multiplexed
		};

		/// <summary>
		/// Starts as the config being edited and is replaced by each GetCfg result; NewSerial and
		/// NewEthernet copy its log settings, and NewEthernet returns it when the input can't be
		/// parsed.
		/// </summary>
		private IPortConfig m_pc;

		/// <summary>
		/// The format m_pc had when the form loaded; IsFormatChanged compares the current selection
		/// against it.
		/// </summary>
		private StreamFormat m_oldStreamFormat = StreamFormat.Ascii;

		private IContainer components;

		private Button btnCancel;

		private Button btnOk;

		private GroupBox groupBox1;

		private RadioButton rbEthernet;

		private RadioButton rbSerial;

		private GroupBox gbConnection;

		private ComboBox cmbFormat;

		private Label lblFormat;

		private Panel panEthernet;

		private TextBox tbSocket;

		private Label m_lblSocket;

		private TextBox m_tbIpAddress;

		private Label m_lblIpAddress;

		private Panel panSerial;

		private Label label2;

		private ComboBox cmbBaud;

		private ComboBox cmbSerial;

		private Label label1;

		private RadioButton rbClient;

		private RadioButton rbServer;

		private Panel panFormat;

		private Panel panLBL;

		private RadioButton m_rdb5GLBL;

		private RadioButton m_rdb6GLBL;

		private TextBox m_tbSource;

		private RadioButton m_rbUdp;

		private Label m_lblSource;

		/// <summary>
		/// The sealed override only forwards to Form.Text, so the assignment in the constructor
		/// cannot reach an override in a derived class.
		/// </summary>
		public sealed override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		public PC_Port(string sWindowTitle, IPortConfig pc, string sPortName = "", bool bShowFormat = false, bool bShowLBL = false, bool bShowNetType = false)
		{
			InitializeComponent();
			// The title is lowered before the search, so "Input", "INPUT" and "input" all match.
			m_isInputOnly = sWindowTitle.ToLower().Contains("input");
			HubConfigMain hubConfigMain = HubConfigMain.GetConfig();
			m_pc = pc;
			Text = sWindowTitle;
			cmbFormat.Items.AddRange(m_oPortFormats);
			cmbFormat.SelectedIndex = 0;
			if (hubConfigMain.m_serialList != null && hubConfigMain.m_serialList.Count > 0)
			{
				// Only added when the hub config lists at least one serial port; otherwise the
				// combo stays empty and the check further down disables it.
				cmbSerial.Items.AddRange(hubConfigMain.m_serialList.ToArray().ToArray());
			}
			// The first four entries of PortSettings.Baudrates are left out, so baud index 1 set
			// further down is the sixth entry of the full table.
			cmbBaud.Items.AddRange(PortSettings.Baudrates.Skip(4).ToArray());
			bool flag = true;
			string sIpAddress = "";
			string sSocket = "";
			// A recognized sensor name supplies both a default address and port and selects
			// Ethernet; any other name leaves flag true, so the "_Manager" server's address and
			// port 40000 are used instead.
			if (!string.IsNullOrEmpty(sPortName) && GetPortIpAddressFromPortName(sPortName, out sIpAddress, out sSocket))
			{
				flag = false;
			}
			if (flag)
			{
				// The as-cast yields null when no "_Manager" port exists or it is not a NetServer,
				// and the address and port boxes then stay empty.
				NetServer netServer = hubConfigMain.FindPortFromName("_Manager") as NetServer;
				if (netServer != null)
				{
					m_tbIpAddress.Text = netServer.IpAddress.ToString();
					tbSocket.Text = "40000";
				}
			}
			else
			{
				m_tbIpAddress.Text = sIpAddress;
				tbSocket.Text = sSocket;
				rbEthernet.Checked = true;
			}
			// With no serial ports listed, Ethernet is forced because serial cannot be chosen.
			if (cmbSerial.Items.Count > 0)
			{
				cmbSerial.SelectedIndex = 0;
				cmbBaud.SelectedIndex = 1;
			}
			else
			{
				cmbSerial.Enabled = false;
				cmbBaud.Enabled = false;
				rbEthernet.Checked = true;
			}
			// The Init methods run after the defaults above, so an existing config overrides them;
			// a config of none of these types keeps the defaults.
			if (m_pc is SerialPortConfig)
			{
				InitSerial();
			}
			else if (m_pc is NetConfigBase)
			{
				InitEthernet();
			}
			else if (m_pc is UdpConfig)
			{
				InitUdp();
			}
			rbClient.Visible = bShowNetType;
			// The server button is always hidden, so only TCP client and UDP can be picked here,
			// and only when bShowNetType is true.
			rbServer.Visible = false;
			m_rbUdp.Visible = bShowNetType;
			panEthernet.Dock = DockStyle.Top;
			panSerial.Dock = DockStyle.Top;
			panFormat.Dock = DockStyle.Top;
			panLBL.Dock = DockStyle.Top;
			// These flags are only stored here; the Load handler reads them when the dialog is
			// shown.
			m_bShowFormat = bShowFormat;
			m_bShowLBLSelection = bShowLBL;
		}

		/// <summary>
		/// Matching ignores case, so "gps" and "GPS" both pick the GPS section. Every recognized
		/// name takes the same default address, and each reads its own port entry. Unknown names
		/// clear both outputs and return false.
		/// </summary>
		private static bool GetPortIpAddressFromPortName(string sPortName, out string sIpAddress, out string sSocket)
		{
			bool result = true;
			UiSprintDefaults softwareConstSingleton = UiSprintDefaults.GetSoftwareConstSingleton();
			sIpAddress = softwareConstSingleton.GetValueByName("IPADDRESS", "DEFAULT_LCH_IP");
			switch (sPortName.ToUpper())
			{
			case "GPS":
				sSocket = softwareConstSingleton.GetValueByName("GPS", "DEFAULT_SENSOR_PORT");
				break;
			case "USBL":
				sSocket = softwareConstSingleton.GetValueByName("USBL", "DEFAULT_SENSOR_PORT");
				break;
			case "TIME":
				sSocket = softwareConstSingleton.GetValueByName("TIMESYNCH", "DEFAULT_SENSOR_PORT");
				break;
			case "PRESS":
				sSocket = softwareConstSingleton.GetValueByName("DEPTH", "DEFAULT_SENSOR_PORT");
				break;
			case "SVS":
				sSocket = softwareConstSingleton.GetValueByName("SOUNDVELOCITY", "DEFAULT_SENSOR_PORT");
				break;
			case "PRIMARY":
				sSocket = softwareConstSingleton.GetValueByName("PRIMARY", "DEFAULT_SENSOR_PORT");
				break;
			case "SECONDARY":
				sSocket = softwareConstSingleton.GetValueByName("SECONDARY", "DEFAULT_SENSOR_PORT");
				break;
			case "XPOS":
				sSocket = softwareConstSingleton.GetValueByName("XPOS", "DEFAULT_SENSOR_PORT");
				break;
			default:
				sIpAddress = "";
				sSocket = "";
				result = false;
				break;
			}
			return result;
		}

		public void ShowFormat(bool value)
		{
			m_bShowFormat = value;
		}

		/// <summary>
		/// The serial radio picks NewSerial; every other choice, TCP or UDP, goes through
		/// NewEthernet. The result replaces m_pc, so the next call copies log settings from this
		/// result.
		/// </summary>
		public IPortConfig GetCfg()
		{
			m_pc = (rbSerial.Checked ? ((IPortConfig)NewSerial()) : NewEthernet());
			return m_pc;
		}

		private PortConfig NewSerial()
		{
			SerialPortConfig serialPortConfig = new SerialPortConfig(false)
			{
				PortId = cmbSerial.SelectedItem.ToString()
			};
			serialPortConfig.SetBaudRate(cmbBaud.SelectedItem.ToString());
			serialPortConfig.SetFormat(ConvertFormatToStream());
			// With no earlier config there are no log settings to carry over. Otherwise the log
			// flags, and for a PortConfig also the logging path, period and suffix, move to the
			// new object so that editing the connection keeps logging as it was.
			if (m_pc == null)
			{
				return serialPortConfig;
			}
			serialPortConfig.SetLogFlags(m_pc.GetLogFlags());
			if (m_pc is PortConfig portConfig)
			{
				serialPortConfig.SetLogging(portConfig.GetLogging());
				serialPortConfig.SetLogPath(portConfig.GetLogPath());
				serialPortConfig.SetLogPeriod(portConfig.GetLogPeriod());
				serialPortConfig.SetLogSuffix(portConfig.GetLogSuffix());
			}
			return serialPortConfig;
		}

		private IPortConfig NewEthernet()
		{
			PortConfig portConfig = null;
			// The port box must hold a non-negative integer; if it doesn't, no new config is built
			// and the earlier m_pc is returned unchanged.
			if (uint.TryParse(tbSocket.Text, out var result))
			{
				if (rbClient.Checked)
				{
					portConfig = new NetClient(false);
				}
				else if (rbServer.Checked)
				{
					portConfig = new NetServer(false, false);
				}
				if (portConfig != null)
				{
					NetConfigBase netConfigBase = portConfig as NetConfigBase;
					// A server is bound to loopback whatever the address box says; a client whose
					// address doesn't parse keeps the default address of the new object.
					if (rbServer.Checked)
					{
						netConfigBase.SetIpAddress(IPAddress.Loopback);
					}
					else if (IPAddress.TryParse(m_tbIpAddress.Text, out var result2))
					{
						netConfigBase.SetIpAddress(result2);
					}
					netConfigBase.SetSocketId(result);
				}
				else if (m_rbUdp.Checked)
				{
					if (m_isInputOnly && int.TryParse(m_tbSource.Text, out var result3))
					{
						portConfig = new UdpConfig(IPAddress.Any, 0, result3);
					}
					else if (IPAddress.TryParse(m_tbIpAddress.Text, out var result4))
					{
						portConfig = new UdpConfig(result4, (int)result, 0);
					}
				}
			}
			if (portConfig == null)
			{
				return m_pc;
			}
			portConfig.SetFormat(ConvertFormatToStream());
			if (m_pc == null)
			{
				return portConfig;
			}
			portConfig.SetLogFlags(m_pc.GetLogFlags());
			// When the old config is not a PortConfig, only its log flags carry over.
			if (!(m_pc is PortConfig portConfig2))
			{
				return portConfig;
			}
			portConfig.SetLogging(portConfig2.GetLogging());
			portConfig.SetLogPath(portConfig2.GetLogPath());
			portConfig.SetLogPeriod(portConfig2.GetLogPeriod());
			portConfig.SetLogSuffix(portConfig2.GetLogSuffix());
			return portConfig;
		}

		/// <summary>
		/// Index 1 maps to Multiplex; any other index, including -1 for no selection, maps to
		/// Ascii.
		/// </summary>
		private StreamFormat ConvertFormatToStream()
		{
			StreamFormat result = StreamFormat.Ascii;
			if (cmbFormat.SelectedIndex == 1)
			{
				result = StreamFormat.Multiplex;
			}
			return result;
		}

		/// <summary>
		/// Formats other than Multiplex show as index 0, so a ByteStuffed or Nsh config appears as
		/// ASCII in the combo.
		/// </summary>
		private static int ConvertStreamFormatToIndex(StreamFormat sf)
		{
			int result = 0;
			if (sf == StreamFormat.Multiplex)
			{
				result = 1;
			}
			return result;
		}

		private void InitSerial()
		{
			if (!(m_pc is SerialPortConfig serialPortConfig))
			{
				return;
			}
			rbSerial.Checked = true;
			cmbSerial.SelectedItem = serialPortConfig.PortId;
			// SelectedItem picks an entry that equals the value assigned, so the baud rate is
			// converted to int before the lookup.
			cmbBaud.SelectedItem = Convert.ToInt32(serialPortConfig.BaudRate);
			cmbFormat.SelectedIndex = ConvertStreamFormatToIndex(serialPortConfig.GetFormat());
		}

		private void InitEthernet()
		{
			if (m_pc is NetConfigBase netConfigBase)
			{
				// The concrete type sets the TCP mode; each is assigned so that only the matching
				// button ends up checked.
				rbServer.Checked = m_pc is NetServer;
				rbClient.Checked = m_pc is NetClient;
				rbEthernet.Checked = true;
				m_tbIpAddress.Text = netConfigBase.IpAddress.ToString();
				tbSocket.Text = netConfigBase.SocketId.ToString();
				cmbFormat.SelectedIndex = ConvertStreamFormatToIndex(netConfigBase.GetFormat());
			}
			else
			{
				rbClient.Checked = true;
			}
		}

		private void InitUdp()
		{
			UdpConfig udpConfig = m_pc as UdpConfig;
			m_rbUdp.Checked = true;
			if (udpConfig != null)
			{
				// MapToIPv4 shows the dotted IPv4 form when the address is kept as an IPv4-mapped
				// IPv6 address.
				m_tbIpAddress.Text = udpConfig.Address.MapToIPv4().ToString();
				tbSocket.Text = udpConfig.SendPort.ToString();
				m_tbSource.Text = udpConfig.ReceivePort.ToString();
			}
		}

		/// <summary>
		/// Returns the type name sent with a new-port command; any config that is not a net client,
		/// net server or UDP config is reported as "Serial".
		/// </summary>
		private static string GetType(ILogging pc)
		{
			string result = "Serial";
			if (pc is INetClient)
			{
				result = "NetClient";
			}
			else if (pc is INetServer)
			{
				result = "NetServer";
			}
			else if (pc is IUdpConfig)
			{
				result = "Udp";
			}
			return result;
		}

		/// <summary>
		/// Builds the parameters that replace port nId with pc's type and settings. Unsupported
		/// types give null, and exceptions from the getters are logged, so callers must check for
		/// null.
		/// </summary>
		private static ReplacePortCmdParams GetParams(IPortConfig pc, ushort nId)
		{
			string sFormat = pc.GetFormat().ToString();
			ReplacePortCmdParams result = null;
			IPortParams portParams = null;
			try
			{
				if (pc is ISerialConfig serialCFG)
				{
					portParams = new SerialCmdParams(nId, "", sFormat, serialCFG.GetPortId(), serialCFG.GetBaudRate());
				}
				else if (pc is INetServer netServer)
				{
					portParams = new NetCmdParams(nId, "", "NetServer", sFormat, netServer.GetIpAddress().ToString(), netServer.GetSocketId().ToString());
				}
				else if (pc is INetClient netClient)
				{
					portParams = new NetCmdParams(nId, "", "NetClient", sFormat, netClient.GetIpAddress().ToString(), netClient.GetSocketId().ToString());
				}
				else if (pc is IUdpConfig udpConfig)
				{
					portParams = new UdpCmdParams(nId, "", sFormat, udpConfig.Address.MapToIPv4().ToString(), udpConfig.SendPort.ToString(), udpConfig.ReceivePort.ToString());
				}
				if (portParams != null)
				{
					result = new ReplacePortCmdParams(portParams);
				}
			}
			catch (Exception ex)
			{
				HubConfigMain.Log(ex.ToString());
			}
			return result;
		}

		/// <summary>
		/// The command is keyed by the old Uid and carries only the fields that changed; for
		/// example, a change of baud rate alone sets just Baud. Returns false and sends nothing
		/// when all three values match.
		/// </summary>
		private static bool ConfigSerial(SerialPortConfig oldPc, SerialPortConfig newPc, TeldetraHub_Command.ReplyHandler ev)
		{
			bool flag = false;
			SerialCfg serialCfg = new SerialCfg(oldPc.Uid);
			if (oldPc.PortId != newPc.PortId)
			{
				serialCfg.PortId = newPc.PortId;
				flag = true;
			}
			if (oldPc.BaudRate != newPc.BaudRate)
			{
				flag = true;
				serialCfg.Baud = newPc.BaudRate;
			}
			if (oldPc.GetFormat() != newPc.GetFormat())
			{
				serialCfg.Format = newPc.GetFormat().ToString();
				flag = true;
			}
			if (!flag)
			{
				return false;
			}
			ManagementPort.GetPort().ConfigPort(serialCfg, ev);
			return true;
		}

		private static bool ConfigNet(NetConfigBase oldPc, NetConfigBase newPc, TeldetraHub_Command.ReplyHandler ev)
		{
			bool flag = false;
			NetCfg netCfg = new NetCfg(oldPc.Uid);
			// Equals compares the address values; == on IPAddress would compare references and
			// report a change for every new object.
			if (!oldPc.IpAddress.Equals(newPc.IpAddress))
			{
				netCfg.IpAddress = newPc.IpAddress;
				flag = true;
			}
			if (oldPc.SocketId != newPc.SocketId)
			{
				netCfg.SocketId = newPc.SocketId;
				flag = true;
			}
			if (oldPc.GetFormat() != newPc.GetFormat())
			{
				netCfg.Format = newPc.GetFormat().ToString();
				flag = true;
			}
			if (!flag)
			{
				return false;
			}
			ManagementPort.GetPort().ConfigPort(netCfg, ev);
			return true;
		}

		/// <summary>
		/// Same diff-and-send pattern as ConfigNet, with separate send and receive ports.
		/// </summary>
		private static bool ConfigUdp(IUdpConfig oldPc, IUdpConfig newPc, TeldetraHub_Command.ReplyHandler ev)
		{
			bool flag = false;
			UdpCfg udpCfg = new UdpCfg(oldPc.Uid);
			if (!oldPc.Address.Equals(newPc.Address))
			{
				udpCfg.IpAddress = newPc.Address;
				flag = true;
			}
			if (oldPc.SendPort != newPc.SendPort)
			{
				udpCfg.SendPort = newPc.SendPort;
				flag = true;
			}
			if (oldPc.ReceivePort != newPc.ReceivePort)
			{
				udpCfg.ReceivePort = newPc.ReceivePort;
				flag = true;
			}
			if (oldPc.GetFormat() != newPc.GetFormat())
			{
				udpCfg.Format = newPc.GetFormat().ToString();
				flag = true;
			}
			if (!flag)
			{
				return false;
			}
			ManagementPort.GetPort().ConfigPort(udpCfg, ev);
			return true;
		}

		public static bool AllInOne(IManagementPort iManager, IHubAccess iHub, IPortConfig pc, IPortConfig newPc, StreamFormat format, byte[] terminators, string filter, IEnumerable<Tuple<string, bool, ushort, ushort>> pipes, TeldetraHub_Command.ReplyHandler ev)
		{
			// The format, terminators and filter are applied to newPc itself before serializing,
			// so the caller's object is changed.
			newPc.SetFormat(format);
			PortConfig portConfig = newPc as PortConfig;
			PortConfig portConfig2 = newPc as PortConfig;
			if (newPc is PortConfig)
			{
				portConfig2.m_baseFormat.SetTerminators(terminators);
			}
			if (portConfig != null)
			{
				portConfig.m_baseFormat.SetFilter(filter);
			}
			XmlDocument oDoc = new XmlDocument();
			IXmlSave iXmlSave = XmlSupport.XmlSaveRoot(oDoc, "AllInOne");
			newPc.SetConfig(iXmlSave);
			iXmlSave = iXmlSave.GetChild("Pipes");
			if (pipes != null)
			{
				// Item2 selects which loop argument gets Item3 and Item4 is the telegram uid; for
				// example ("a", true, 3, 7) gives loop 3, loop2 0 and uid 7, while ("a", false, 3,
				// 7) gives loop 0, loop2 3.
				foreach (Tuple<string, bool, ushort, ushort> pipe in pipes)
				{
					ushort loop = pipe.Item2 ? pipe.Item3 : ((ushort)0);
					ushort loop2 = pipe.Item2 ? ((ushort)0) : pipe.Item3;
					new PipeConfig(pipe.Item1, loop, loop2, new TelegramUid(pipe.Item4, false))
					{
						Enabled = true
					}.SetConfig(iXmlSave);
				}
			}
			// UIDs are stripped because hub-assigned ids would never match those of a config that
			// has not been sent yet.
			string text = StripUID(oDoc.InnerXml);
			// With no existing port there is nothing to compare, so the port and pipes are always
			// sent.
			if (pc == null)
			{
				iManager.ConfigurePortAndPipes(text, ev);
				return true;
			}
			oDoc = new XmlDocument();
			iXmlSave = XmlSupport.XmlSaveRoot(oDoc, "AllInOne");
			pc.SetConfig(iXmlSave);
			PipeDrawer[] pipesFromPort = iHub.GetPipesFromPort(pc.Uid, true);
			iXmlSave = iXmlSave.GetChild("Pipes");
			foreach (PipeDrawer pipeDrawer in pipesFromPort)
			{
				((PipeConfig)pipeDrawer).SetConfig(iXmlSave);
			}
			// The existing side is rebuilt from pc and its pipes from the hub. Only the intended
			// text for the comparison has the 0 pipe endpoints replaced with pc.Uid; the text that
			// is sent keeps them at 0.
			if (ConfigurationMatches(StripUID(oDoc.InnerXml), ReplaceDummyPipeEndpoint(text, pc.Uid)))
			{
				return false;
			}
			iManager.ConfigurePortAndPipes(text, ev);
			return true;
		}

		private static bool ConfigurationMatches(string current, string intended)
		{
			return current.Equals(intended);
		}

		/// <summary>
		/// Removes every UID attribute with its quoted value so that hub-assigned ids do not break
		/// the comparison. The closing-quote search starts at nStart+5 to skip past `UID="`, so `a
		/// UID="17" b` becomes `a  b`. Each UID in the text must be followed by a quoted value.
		/// </summary>
		private static string StripUID(string x)
		{
			while (x.Contains("UID"))
			{
				int nStart = x.IndexOf("UID", StringComparison.Ordinal);
				int nEnd = x.IndexOf("\"", nStart + 5, StringComparison.Ordinal) + 1;
				x = x.Remove(nStart, nEnd - nStart);
			}
			return x;
		}

		/// <summary>
		/// For example, id 12 turns InPort="0" into InPort="12"; other port values stay unchanged.
		/// </summary>
		private static string ReplaceDummyPipeEndpoint(string config, ushort id)
		{
			return config.Replace("InPort=\"0\"", $"InPort=\"{id}\"").Replace("OutPort=\"0\"", $"OutPort=\"{id}\"");
		}

		public static bool CheckTerminators(IPortConfig pc, byte[] bTerminators, TeldetraHub_Command.ReplyHandler ev)
		{
			bool flag = false;
			FormatCfg formatCfg;
			// The command type follows the config type, and anything that is not a net or serial
			// config is treated as UDP.
			if (pc is NetConfigBase)
			{
				formatCfg = new NetCfg(pc.Uid);
			}
			else if (pc is SerialPortConfig)
			{
				formatCfg = new SerialCfg(pc.Uid);
			}
			else
			{
				formatCfg = new UdpCfg(pc.Uid);
			}
			// Both sides are compared as colon-joined strings, so terminator bytes in the same
			// order match whatever collection holds them.
			string sTerminators = ConvertTerminators(pc.GetIFormat().GetTerminators());
			string text = ConvertTerminators(bTerminators);
			if (sTerminators != text)
			{
				formatCfg.Terminators = text;
				flag = true;
			}
			if (!flag)
			{
				return false;
			}
			ManagementPort.GetPort().ConfigPort(formatCfg, ev);
			return true;
		}

		public static bool CheckFilter(IPortConfig pc, string filter, TeldetraHub_Command.ReplyHandler ev)
		{
			// A plain string comparison: the filter is sent only when the text differs.
			if (pc.GetIFormat().GetFilterConfiguration() == filter)
			{
				return false;
			}
			PortFilterCfg portFilterCfg = new PortFilterCfg(pc.Uid)
			{
				Configuration = filter
			};
			ManagementPort.GetPort().CfgPortFilter(portFilterCfg, ev);
			return true;
		}

		public static bool CheckFormat(IPortConfig pc, StreamFormat sRequestedFormat, TeldetraHub_Command.ReplyHandler ev)
		{
			bool flag = false;
			FormatCfg formatCfg;
			if (pc is NetConfigBase)
			{
				formatCfg = new NetCfg(pc.Uid);
			}
			else if (pc is SerialPortConfig)
			{
				formatCfg = new SerialCfg(pc.Uid);
			}
			else
			{
				formatCfg = new UdpCfg(pc.Uid);
			}
			if (pc.GetIFormat().Format != sRequestedFormat)
			{
				formatCfg.Format = ConvertFormat(sRequestedFormat);
				flag = true;
			}
			if (!flag)
			{
				return false;
			}
			ManagementPort.GetPort().ConfigPort(formatCfg, ev);
			return true;
		}

		/// <summary>
		/// Prefixes each byte with a colon, so {13, 10} gives ":13:10" and an empty sequence gives
		/// "".
		/// </summary>
		private static string ConvertTerminators(IEnumerable<byte> bTerm)
		{
			return bTerm.Aggregate("", (string current, byte b) => current + $":{b}");
		}

		/// <summary>
		/// Formats not listed give an empty string. The result is upper-cased, so ANsh is sent as
		/// "NSHASCII".
		/// </summary>
		private static string ConvertFormat(StreamFormat format)
		{
			string text = "";
			switch (format)
			{
			case StreamFormat.Ascii:
				text = "ASCII";
				break;
			case StreamFormat.A5:
				text = "A5";
				break;
			case StreamFormat.ByteStuffed:
				text = "ByteStuffed";
				break;
			case StreamFormat.Multiplex:
				text = "Multiplex";
				break;
			case StreamFormat.Nsh:
				text = "Nsh";
				break;
			case StreamFormat.ANsh:
				text = "NshASCII";
				break;
			case StreamFormat.NshBin:
				text = "NshBinary";
				break;
			case StreamFormat.NshMultiplex:
				text = "NshMultiplex";
				break;
			case StreamFormat.SfBin:
				text = "SfBinary";
				break;
			}
			return text.ToUpper();
		}

		/// <summary>
		/// The new port's parameters are built with the old port's Uid, so the command names the
		/// port being replaced. Failures are logged and reported as false.
		/// </summary>
		private static bool ReplacePort(IPortConfig oldPc, IPortConfig newPc, TeldetraHub_Command.ReplyHandler ev)
		{
			bool result = false;
			if (newPc == null)
			{
				return false;
			}
			try
			{
				ReplacePortCmdParams @params = GetParams(newPc, oldPc.Uid);
				if (@params != null)
				{
					ManagementPort.GetPort().ReplacePort(@params, ev);
					result = true;
				}
			}
			catch (Exception ex)
			{
				HubConfigMain.Log(ex.ToString());
			}
			return result;
		}

		/// <summary>
		/// With no old config a new-port command is always sent. When both configs are the same
		/// kind, only changed fields are sent. A change of kind, for example serial to TCP client
		/// or NetServer to NetClient, replaces the whole port.
		/// </summary>
		public static bool UpdatePort(IPortConfig oldPc, IPortConfig newPc, TeldetraHub_Command.ReplyHandler ev)
		{
			bool result;
			if (oldPc == null)
			{
				NewPortCmdParams pp = new NewPortCmdParams
				{
					m_sName = newPc.Name,
					m_sFormat = newPc.GetFormat().ToString(),
					m_sType = GetType(newPc)
				};
				ManagementPort.GetPort().NewPort(pp, ev);
				result = true;
			}
			else if (oldPc is SerialPortConfig oldPc2 && newPc is SerialPortConfig newPc2)
			{
				result = ConfigSerial(oldPc2, newPc2, ev);
			}
			else if ((oldPc is NetServer && newPc is NetServer) || (oldPc is NetClient && newPc is NetClient))
			{
				result = ConfigNet((NetConfigBase)oldPc, (NetConfigBase)newPc, ev);
			}
			else if (oldPc is UdpConfig oldPc3 && newPc is UdpConfig newPc3)
			{
				result = ConfigUdp(oldPc3, newPc3, ev);
			}
			else
			{
				result = ReplacePort(oldPc, newPc, ev);
			}
			return result;
		}

		/// <summary>
		/// Both connection-type buttons use this handler; the TCP and UDP choices live inside the
		/// Ethernet panel.
		/// </summary>
		private void rb_CheckedChanged(object sender, EventArgs e)
		{
			panSerial.Visible = rbSerial.Checked;
			panEthernet.Visible = rbEthernet.Checked;
		}

		public bool Is5GLBLSelected()
		{
			return m_rdb5GLBL.Checked;
		}

		/// <summary>
		/// When the LBL choice is shown its result replaces the combo's: 5G stands for ByteStuffed
		/// and 6G for Ascii. For example, an old format of ByteStuffed with 6G checked gives true.
		/// With no config it returns false.
		/// </summary>
		public bool IsFormatChanged()
		{
			bool result = false;
			if (m_bShowFormat && m_pc != null)
			{
				result = m_oldStreamFormat != ConvertFormatToStream();
			}
			if (!m_bShowLBLSelection)
			{
				return result;
			}
			if (m_pc != null)
			{
				result = m_oldStreamFormat != ((!m_rdb5GLBL.Checked) ? StreamFormat.Ascii : StreamFormat.ByteStuffed);
			}
			return result;
		}

		private void PC_Port_Load(object sender, EventArgs e)
		{
			panFormat.Visible = m_bShowFormat;
			panLBL.Visible = m_bShowLBLSelection;
			// The 5G button is hidden but still checked below when the old format is ByteStuffed,
			// so Is5GLBLSelected and IsFormatChanged reflect the stored format.
			m_rdb5GLBL.Visible = false;
			if (m_pc != null)
			{
				m_oldStreamFormat = m_pc.GetFormat();
			}
			if (m_bShowLBLSelection)
			{
				if (m_pc != null)
				{
					if (m_oldStreamFormat == StreamFormat.ByteStuffed)
					{
						m_rdb5GLBL.Checked = true;
						m_rdb6GLBL.Checked = false;
					}
					else
					{
						m_rdb5GLBL.Checked = false;
						m_rdb6GLBL.Checked = true;
					}
				}
				else
				{
					m_rdb5GLBL.Checked = false;
					m_rdb6GLBL.Checked = true;
				}
			}
		}

		/// <summary>
		/// Fires for both the button losing its check and the one gaining it, so visibility is
		/// first reset and then set from whichever button is checked. In input-only UDP the source
		/// box moves onto the port box's position and shows the receive port.
		/// </summary>
		private void NetType_CheckedChanged(object sender, EventArgs e)
		{
			m_lblSource.Visible = false;
			m_tbSource.Visible = false;
			m_lblSocket.Visible = true;
			tbSocket.Visible = true;
			if (m_rbUdp.Checked)
			{
				if (m_isInputOnly)
				{
					m_lblIpAddress.Visible = false;
					m_tbIpAddress.Visible = false;
					tbSocket.Visible = false;
					m_lblSource.Text = "Receiving:";
					m_tbSource.Location = tbSocket.Location;
					m_tbSource.Visible = true;
				}
				else
				{
					m_lblIpAddress.Visible = true;
					m_tbIpAddress.Visible = true;
				}
			}
			else if (rbClient.Checked)
			{
				m_lblIpAddress.Visible = true;
				m_tbIpAddress.Visible = true;
			}
			else if (rbServer.Checked)
			{
				m_lblIpAddress.Visible = false;
				m_tbIpAddress.Visible = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Serial and TCP client start checked and the Ethernet panel starts
		/// hidden until a radio change shows it.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbEthernet = new System.Windows.Forms.RadioButton();
			this.rbSerial = new System.Windows.Forms.RadioButton();
			this.gbConnection = new System.Windows.Forms.GroupBox();
			this.panLBL = new System.Windows.Forms.Panel();
			this.m_rdb6GLBL = new System.Windows.Forms.RadioButton();
			this.m_rdb5GLBL = new System.Windows.Forms.RadioButton();
			this.panFormat = new System.Windows.Forms.Panel();
			this.cmbFormat = new System.Windows.Forms.ComboBox();
			this.lblFormat = new System.Windows.Forms.Label();
			this.panEthernet = new System.Windows.Forms.Panel();
			this.m_lblSource = new System.Windows.Forms.Label();
			this.m_tbSource = new System.Windows.Forms.TextBox();
			this.m_rbUdp = new System.Windows.Forms.RadioButton();
			this.rbClient = new System.Windows.Forms.RadioButton();
			this.rbServer = new System.Windows.Forms.RadioButton();
			this.tbSocket = new System.Windows.Forms.TextBox();
			this.m_lblSocket = new System.Windows.Forms.Label();
			this.m_tbIpAddress = new System.Windows.Forms.TextBox();
			this.m_lblIpAddress = new System.Windows.Forms.Label();
			this.panSerial = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbBaud = new System.Windows.Forms.ComboBox();
			this.cmbSerial = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.gbConnection.SuspendLayout();
			this.panLBL.SuspendLayout();
			this.panFormat.SuspendLayout();
			this.panEthernet.SuspendLayout();
			this.panSerial.SuspendLayout();
			base.SuspendLayout();
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(73, 32);
			this.btnCancel.TabIndex = 35;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(115, 220);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(73, 32);
			this.btnOk.TabIndex = 36;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.rbEthernet);
			this.groupBox1.Controls.Add(this.rbSerial);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(254, 46);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Connection Type";
			this.rbEthernet.AutoSize = true;
			this.rbEthernet.Location = new System.Drawing.Point(112, 19);
			this.rbEthernet.Name = "rbEthernet";
			this.rbEthernet.Size = new System.Drawing.Size(97, 17);
			this.rbEthernet.TabIndex = 1;
			this.rbEthernet.Text = "Ethernet / LCH";
			this.rbEthernet.UseVisualStyleBackColor = true;
			this.rbEthernet.CheckedChanged += new System.EventHandler(rb_CheckedChanged);
			this.rbSerial.AutoSize = true;
			this.rbSerial.Checked = true;
			this.rbSerial.Location = new System.Drawing.Point(15, 19);
			this.rbSerial.Name = "rbSerial";
			this.rbSerial.Size = new System.Drawing.Size(68, 17);
			this.rbSerial.TabIndex = 0;
			this.rbSerial.TabStop = true;
			this.rbSerial.Text = "PC Serial";
			this.rbSerial.UseVisualStyleBackColor = true;
			this.rbSerial.CheckedChanged += new System.EventHandler(rb_CheckedChanged);
			this.gbConnection.Controls.Add(this.panLBL);
			this.gbConnection.Controls.Add(this.panFormat);
			this.gbConnection.Controls.Add(this.panEthernet);
			this.gbConnection.Controls.Add(this.panSerial);
			this.gbConnection.Location = new System.Drawing.Point(12, 64);
			this.gbConnection.Name = "gbConnection";
			this.gbConnection.Size = new System.Drawing.Size(253, 150);
			this.gbConnection.TabIndex = 38;
			this.gbConnection.TabStop = false;
			this.gbConnection.Text = "Connection Details";
			this.panLBL.Controls.Add(this.m_rdb6GLBL);
			this.panLBL.Controls.Add(this.m_rdb5GLBL);
			this.panLBL.Location = new System.Drawing.Point(93, 0);
			this.panLBL.Name = "panLBL";
			this.panLBL.Size = new System.Drawing.Size(148, 40);
			this.panLBL.TabIndex = 6;
			this.m_rdb6GLBL.AutoSize = true;
			this.m_rdb6GLBL.Location = new System.Drawing.Point(6, 9);
			this.m_rdb6GLBL.Name = "m_rdb6GLBL";
			this.m_rdb6GLBL.Size = new System.Drawing.Size(61, 17);
			this.m_rdb6GLBL.TabIndex = 1;
			this.m_rdb6GLBL.TabStop = true;
			this.m_rdb6GLBL.Text = "6G LBL";
			this.m_rdb6GLBL.UseVisualStyleBackColor = true;
			this.m_rdb5GLBL.AutoSize = true;
			this.m_rdb5GLBL.Location = new System.Drawing.Point(73, 9);
			this.m_rdb5GLBL.Name = "m_rdb5GLBL";
			this.m_rdb5GLBL.Size = new System.Drawing.Size(61, 17);
			this.m_rdb5GLBL.TabIndex = 0;
			this.m_rdb5GLBL.TabStop = true;
			this.m_rdb5GLBL.Text = "5G LBL";
			this.m_rdb5GLBL.UseVisualStyleBackColor = true;
			this.panFormat.Controls.Add(this.cmbFormat);
			this.panFormat.Controls.Add(this.lblFormat);
			this.panFormat.Location = new System.Drawing.Point(6, 104);
			this.panFormat.Name = "panFormat";
			this.panFormat.Size = new System.Drawing.Size(168, 40);
			this.panFormat.TabIndex = 0;
			this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFormat.FormattingEnabled = true;
			this.cmbFormat.Location = new System.Drawing.Point(57, 9);
			this.cmbFormat.Name = "cmbFormat";
			this.cmbFormat.Size = new System.Drawing.Size(108, 21);
			this.cmbFormat.TabIndex = 5;
			this.lblFormat.AutoSize = true;
			this.lblFormat.Location = new System.Drawing.Point(3, 12);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(42, 13);
			this.lblFormat.TabIndex = 4;
			this.lblFormat.Text = "Format:";
			this.panEthernet.Controls.Add(this.m_lblSource);
			this.panEthernet.Controls.Add(this.m_tbSource);
			this.panEthernet.Controls.Add(this.m_rbUdp);
			this.panEthernet.Controls.Add(this.rbClient);
			this.panEthernet.Controls.Add(this.rbServer);
			this.panEthernet.Controls.Add(this.tbSocket);
			this.panEthernet.Controls.Add(this.m_lblSocket);
			this.panEthernet.Controls.Add(this.m_tbIpAddress);
			this.panEthernet.Controls.Add(this.m_lblIpAddress);
			this.panEthernet.Location = new System.Drawing.Point(6, 9);
			this.panEthernet.Name = "panEthernet";
			this.panEthernet.Size = new System.Drawing.Size(241, 89);
			this.panEthernet.TabIndex = 1;
			this.panEthernet.Visible = false;
			this.m_lblSource.AutoSize = true;
			this.m_lblSource.Location = new System.Drawing.Point(135, 37);
			this.m_lblSource.Name = "m_lblSource";
			this.m_lblSource.Size = new System.Drawing.Size(44, 13);
			this.m_lblSource.TabIndex = 8;
			this.m_lblSource.Text = "Source:";
			this.m_lblSource.Visible = false;
			this.m_tbSource.Location = new System.Drawing.Point(184, 34);
			this.m_tbSource.Name = "m_tbSource";
			this.m_tbSource.Size = new System.Drawing.Size(51, 20);
			this.m_tbSource.TabIndex = 7;
			this.m_tbSource.Visible = false;
			this.m_rbUdp.AutoSize = true;
			this.m_rbUdp.Location = new System.Drawing.Point(173, 61);
			this.m_rbUdp.Name = "m_rbUdp";
			this.m_rbUdp.Size = new System.Drawing.Size(48, 17);
			this.m_rbUdp.TabIndex = 6;
			this.m_rbUdp.Text = "UDP";
			this.m_rbUdp.UseVisualStyleBackColor = true;
			this.m_rbUdp.CheckedChanged += new System.EventHandler(NetType_CheckedChanged);
			this.rbClient.AutoSize = true;
			this.rbClient.Checked = true;
			this.rbClient.Location = new System.Drawing.Point(93, 61);
			this.rbClient.Name = "rbClient";
			this.rbClient.Size = new System.Drawing.Size(75, 17);
			this.rbClient.TabIndex = 5;
			this.rbClient.TabStop = true;
			this.rbClient.Text = "TCP Client";
			this.rbClient.UseVisualStyleBackColor = true;
			this.rbClient.CheckedChanged += new System.EventHandler(NetType_CheckedChanged);
			this.rbServer.AutoSize = true;
			this.rbServer.Location = new System.Drawing.Point(14, 61);
			this.rbServer.Name = "rbServer";
			this.rbServer.Size = new System.Drawing.Size(80, 17);
			this.rbServer.TabIndex = 4;
			this.rbServer.Text = "TCP Server";
			this.rbServer.UseVisualStyleBackColor = true;
			this.rbServer.CheckedChanged += new System.EventHandler(NetType_CheckedChanged);
			this.tbSocket.Location = new System.Drawing.Point(76, 34);
			this.tbSocket.Name = "tbSocket";
			this.tbSocket.Size = new System.Drawing.Size(51, 20);
			this.tbSocket.TabIndex = 3;
			this.m_lblSocket.AutoSize = true;
			this.m_lblSocket.Location = new System.Drawing.Point(9, 37);
			this.m_lblSocket.Name = "m_lblSocket";
			this.m_lblSocket.Size = new System.Drawing.Size(29, 13);
			this.m_lblSocket.TabIndex = 2;
			this.m_lblSocket.Text = "Port:";
			this.m_tbIpAddress.Location = new System.Drawing.Point(76, 8);
			this.m_tbIpAddress.Name = "m_tbIpAddress";
			this.m_tbIpAddress.Size = new System.Drawing.Size(168, 20);
			this.m_tbIpAddress.TabIndex = 1;
			this.m_lblIpAddress.AutoSize = true;
			this.m_lblIpAddress.Location = new System.Drawing.Point(9, 11);
			this.m_lblIpAddress.Name = "m_lblIpAddress";
			this.m_lblIpAddress.Size = new System.Drawing.Size(61, 13);
			this.m_lblIpAddress.TabIndex = 0;
			this.m_lblIpAddress.Text = "IP Address:";
			this.panSerial.Controls.Add(this.label2);
			this.panSerial.Controls.Add(this.cmbBaud);
			this.panSerial.Controls.Add(this.cmbSerial);
			this.panSerial.Controls.Add(this.label1);
			this.panSerial.Location = new System.Drawing.Point(6, 19);
			this.panSerial.Name = "panSerial";
			this.panSerial.Size = new System.Drawing.Size(125, 67);
			this.panSerial.TabIndex = 0;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Baud Rate:";
			this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBaud.FormattingEnabled = true;
			this.cmbBaud.Location = new System.Drawing.Point(76, 36);
			this.cmbBaud.Name = "cmbBaud";
			this.cmbBaud.Size = new System.Drawing.Size(109, 21);
			this.cmbBaud.TabIndex = 2;
			this.cmbSerial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSerial.FormattingEnabled = true;
			this.cmbSerial.Location = new System.Drawing.Point(76, 9);
			this.cmbSerial.Name = "cmbSerial";
			this.cmbSerial.Size = new System.Drawing.Size(109, 21);
			this.cmbSerial.TabIndex = 1;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Comm Port:";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(279, 264);
			base.Controls.Add(this.gbConnection);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.btnCancel);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "PC_Port";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PC/LCH Port";
			base.Load += new System.EventHandler(PC_Port_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.gbConnection.ResumeLayout(false);
			this.panLBL.ResumeLayout(false);
			this.panLBL.PerformLayout();
			this.panFormat.ResumeLayout(false);
			this.panFormat.PerformLayout();
			this.panEthernet.ResumeLayout(false);
			this.panEthernet.PerformLayout();
			this.panSerial.ResumeLayout(false);
			this.panSerial.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
