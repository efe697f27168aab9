/*
 * Drives the hub window's feed panels and dialogs on real forms and checks the command frames they
 * send over the management link. The shared Hub fixture loads a hub configuration into the
 * process-wide config objects. It also listens on a loopback port and connects the console's
 * management port to it. Each test then reads, in order, the frames its clicks produced, using
 * Next, which acknowledges each one. NextAccepted also passes the command text to the hub's own
 * command classes, so a test fails if the hub would reject it. Because the fixture and
 * HubConfigMain are shared, a frame one test leaves unread would be read by the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using FeedPages;
using HubComms;
using Ixmebex.HubHelper;
using PageInterfaces;
using Xunit;

namespace TeldetraConsole.Tests.Panels
{
  // The hub window's port panel, feed monitor and new port/pipe dialogs, against a hub config
  // holding serial port 5 "Gps" and server port 6 "Lodestar", with the management port connected
  // to a listener that plays the hub.
  public class FeedPagesTests : IClassFixture<FeedPagesTests.Hub>
  {
    /// <summary>
    /// One instance serves every test in the class, and its constructor connects the management
    /// port before any panel can send.
    /// </summary>
    public class Hub : IErrorReport, IDisposable
    {
      /// <summary>
      /// Port 0 lets the system pick a free loopback port; the chosen number is read back from
      /// LocalEndpoint after Start.
      /// </summary>
      TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
      NetworkStream m_Stream;

      public Hub()
      {
        GenericPage.s_Report = this;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<X><TelegramMap><T><Name>HDT</Name><Id>2</Id></T></TelegramMap><TeldetraHub>" +
          "<Hub CfgFileName='hub1.xml' BaseLogPath='C:\\Logs' MaxLogSize='300' LogPeriod='10'/><Ports>" +
          "<Serial><UID>5</UID><Name>Gps</Name><PortId>COM1</PortId><BaudRate>9600</BaudRate><StopBits>1</StopBits></Serial>" +
          "<NetServer><UID>6</UID><Name>Lodestar</Name><Format>LsStuff</Format><IpAddress>127.0.0.1</IpAddress>" +
          "<SocketId>4006</SocketId></NetServer></Ports><Routing/></TeldetraHub></X>");
        // Loads the telegram map, lever-arm defaults and the hub element into static
        // configuration, which the panels built later read ports 5 and 6 from.
        TelegramCfg.LoadConfig((XmlElement)doc.DocumentElement.FirstChild);
        LeverArmCfg.LoadDefaults();
        HubConfigMain.GetConfig().ProcessXml((XmlElement)doc.DocumentElement.LastChild);

        // The listener is started before SetPort so the management port has something to connect
        // to; the accept is awaited only afterwards, with a ten-second limit.
        m_Listener.Start();
        ManagementPortCfg cfg = new ManagementPortCfg();
        cfg.SetIpAddress(IPAddress.Loopback);
        cfg.SetSocketId((uint)((IPEndPoint)m_Listener.LocalEndpoint).Port);
        new ManagementPort(cfg).SetPort();
        var accept = m_Listener.AcceptTcpClientAsync();
        Assert.True(accept.Wait(10000));
        m_Stream = accept.Result.GetStream();
        // With a read timeout, Next throws instead of hanging when an expected frame never
        // arrives.
        m_Stream.ReadTimeout = 10000;
      }

      // The payload of the next A5 frame from the console; the reply acknowledges it.
      public string Next()
      {
        byte[] b = new byte[4];
        // Skips bytes until the A5 tag, then reads the four header bytes after it; b[2] and b[3]
        // hold the whole frame length, low byte first.
        do Read(b, 1); while (b[0] != 0xA5);
        Read(b, 4);
        // Timestamp, payload, checksum and 5A follow the tag and length.
        byte[] rest = new byte[(b[2] | b[3] << 8) - 5];
        Read(rest, rest.Length);
        Reply("OK");
        // Drops the six timestamp bytes at the front and the checksum and 5A at the end: a 20-byte
        // frame leaves 15 bytes in rest and a 7-byte payload starting at index 6.
        return Encoding.ASCII.GetString(rest, 6, rest.Length - 8);
      }

      void Read(byte[] buf, int n)
      {
        // Stream.Read may return fewer bytes than asked for, so it loops until exactly n bytes are
        // in buf.
        for (int got = 0; got < n; ) got += m_Stream.Read(buf, got, n - got);
      }

      void Reply(string text)
      {
        // Same shape Next parses: tag, zero, FE, the length (text plus 13) in one low byte with a
        // zero high byte, then six zero timestamp bytes. The checksum covers every byte before it,
        // tag included, so an "OK" reply is 15 bytes.
        List<byte> f = new List<byte> { 0xA5, 0, 0xFE, (byte)(text.Length + 13), 0, 0, 0, 0, 0, 0, 0 };
        f.AddRange(Encoding.ASCII.GetBytes(text));
        f.Add(HelperFunctions.CalculateChecksum(f));
        f.Add(0x5A);
        m_Stream.Write(f.ToArray(), 0, f.Count);
      }

      /// <summary>
      /// The report callbacks discard everything, so panel errors surface only through the
      /// assertions.
      /// </summary>
      public void LogMsg(string sMsg) { }
      public void Report(byte[] bMsg) { }
      public void SendAlarm(Telegram tg) { }
      public void Dispose() { m_Listener.Stop(); }
    }

    Hub m_Hub;
    /// <summary>
    /// The singleton the fixture filled; its SelectedPort picks which port a new ucFeedConfig
    /// shows.
    /// </summary>
    HubConfigMain m_Config = HubConfigMain.GetConfig();

    public FeedPagesTests(Hub hub) { m_Hub = hub; }

    static T Ctl<T>(Control owner, string name) where T : Control
    {
      // Searches nested controls too; index 0 throws if no control has that name.
      return (T)owner.Controls.Find(name, true)[0];
    }

    static Form Host(Control c)
    {
      Form f = new Form();
      f.Controls.Add(c);
      // Showing the form creates the control's handle before the test reads or sets its fields.
      f.Show();
      return f;
    }

    // The command text as the hub's own parser (010) reads it.
    static bool HubAccepts(string cmd)
    {
      // Splits at the first colon only. For "CNPT:ID 6\r\n" this looks up
      // HubCmdParser.CNPT_Command and builds it, non-public constructors included, from null and
      // "ID 6\r\n".
      string[] parts = cmd.Split(new[] { ':' }, 2);
      Type t = typeof(HubCmdParser.HubParser_Command).Assembly.GetType("HubCmdParser." + parts[0].ToUpper() + "_Command");
      var c = (HubCmdParser.HubParser_Command)Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
        null, new object[] { null, parts[1] }, null);
      return c.IsValid();
    }

    string NextAccepted()
    {
      string cmd = m_Hub.Next();
      Assert.True(HubAccepts(cmd), cmd);
      return cmd;
    }

    [Fact]
    public void FeedConfig_Apply_SendsChangedSerialKeys()
    {
      m_Config.SelectedPort = 5;
      using (Form f = Host(new ucFeedConfig()))
      {
        Assert.Equal("COM1", Ctl<ComboBox>(f, "cmbPortId").Text);
        Ctl<TextBox>(f, "tbName").Text = "Gps2";
        Ctl<ComboBox>(f, "cmbBaud").SelectedItem = "19200";
        Ctl<ComboBox>(f, "cmbStop").SelectedItem = "Two";
        // Only the changed name, baud and stop bits are sent; the gtcf config request follows and
        // is not passed through the hub parser.
        Ctl<Button>(f, "btnApply").PerformClick();
      }
      Assert.Equal("CFPT:ID 5,BD 19200,ST Two,NM Gps2,\r\n", NextAccepted());
      Assert.Equal("gtcf:\r\n", m_Hub.Next());
    }

    [Fact]
    public void FeedConfig_Apply_SendsChangedNetworkAndLoggingKeys_ConnectSendsCnpt()
    {
      m_Config.SelectedPort = 6;
      using (Form f = Host(new ucFeedConfig()))
      {
        Ctl<TextBox>(f, "tbIpAddress").Text = "127.0.0.2";
        Ctl<NumericUpDown>(f, "nudSocket").Value = 4010;
        CheckedListBox flags = Ctl<CheckedListBox>(f, "clbLogFlags");
        // Items are found by enum value; FG 5 in the expected frame is what these two checked
        // flags produce.
        flags.SetItemChecked(flags.Items.IndexOf(LogFlags.LogIncoming), true);
        flags.SetItemChecked(flags.Items.IndexOf(LogFlags.AddTimestamp), true);
        Ctl<NumericUpDown>(f, "nudLogPeriod").Value = 10;
        Ctl<Button>(f, "btnApply").PerformClick();
        Ctl<Button>(f, "btnConnect").PerformClick();
      }
      // Apply sends port and logging changes as separate frames before gtcf, and Connect's CNPT
      // comes after all of them.
      Assert.Equal("CFPT:ID 6,IP 127.0.0.2,SK 4010,\r\n", NextAccepted());
      Assert.Equal("CFPL:ID 6,FG 5,PD 10,\r\n", NextAccepted());
      Assert.Equal("gtcf:\r\n", m_Hub.Next());
      Assert.Equal("CNPT:ID 6\r\n", NextAccepted());
    }

    [Fact]
    public void NewPortDlg_EmptyNameStaysOpen_OkGivesNwpt()
    {
      NewPortDlg dlg = new NewPortDlg();
      dlg.Show();
      Button ok = Ctl<Button>(dlg, "btnOK");
      ok.PerformClick();
      Assert.True(dlg.Visible);
      Assert.Equal("Please enter a port name", Ctl<Label>(dlg, "lblStatus").Text);

      Ctl<TextBox>(dlg, "tbName").Text = "Gyro";
      // The format list's display text differs from the value sent: this entry goes out as
      // FMLsStuff.
      Ctl<ComboBox>(dlg, "cmbFormat").SelectedItem = "LsStuffed2(1ByteCs)";
      Ctl<ComboBox>(dlg, "cmbType").SelectedItem = "Client";
      ok.PerformClick();
      Assert.Equal(DialogResult.OK, dlg.DialogResult);

      // Sends the dialog's parameters through the shared management port, so the frame reaches the
      // fixture's listener.
      ManagementPort.GetPort().NewPort(dlg.m_Params, null);
      Assert.Equal("NWPT:NMGyro,FMLsStuff,TPClient\r\n", NextAccepted());
    }

    [Fact]
    public void NewPipeDlg_SamePortStaysOpen_OkGivesNwpp()
    {
      NewPipeDlg dlg = new NewPipeDlg();
      dlg.Show();
      Ctl<TextBox>(dlg, "tbName").Text = "p1";
      ComboBox cmbIn = Ctl<ComboBox>(dlg, "cmbInPort"), cmbOut = Ctl<ComboBox>(dlg, "cmbOutPort");
      // The same port on both sides is refused, and the dialog stays open with a status message.
      cmbIn.SelectedItem = cmbOut.SelectedItem = "Gps";
      Button ok = Ctl<Button>(dlg, "btnOK");
      ok.PerformClick();
      Assert.True(dlg.Visible);
      Assert.Equal("Please select two different ports", Ctl<Label>(dlg, "lblStatus").Text);

      cmbOut.SelectedItem = "Lodestar";
      // Port names are sent as their UIDs (Gps 5, Lodestar 6), and telegram uid 1,2 appears as
      // FL0102.
      Ctl<TelegramSelect>(dlg, "tgSelect").Uid = new TelegramUid(1, 2);
      ok.PerformClick();
      Assert.Equal(DialogResult.OK, dlg.DialogResult);

      ManagementPort.GetPort().NewPipe(dlg.m_Params, null);
      Assert.Equal("NWPP:NMp1,IN5,OT6,FL0102\r\n", NextAccepted());
    }

    [Fact]
    public void FeedMonitor_ShowsHubAndPortStatusFromMonitorReport()
    {
      using (Form f = Host(new ucFeedMonitor()))
      {
        // Port 5: connected, 10 bytes in, 3 out, no tags, no pipes.
        HubReport.ProcessReport(new byte[] { 0, 1, 0, 5, 0, 2, 10, 0, 3, 0, 0, 0, 0, 0 });
        // Single fails the test unless Gps shows exactly once; its first column is the name, so
        // the comparison starts from the second.
        ListViewItem row = Ctl<ListView>(f, "lvPorts").Items.Cast<ListViewItem>().Single(i => i.Text == "Gps");
        Assert.Equal(new[] { "Serial", "ASCII", "Connected", "10", "3" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text));
        Assert.Equal("hub1.xml", Ctl<Label>(f, "lblCfgFile").Text);
      }
    }
  }
}
