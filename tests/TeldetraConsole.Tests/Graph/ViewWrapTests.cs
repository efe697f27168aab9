/*
 * Tests ucViewWrap against two loopback listeners: one accepts the view's monitor link and
 * receives A5 frames written by the test, and the other stands in for the hub behind a
 * ManagementPort kept in statics. Each constructor resets the report sink, telegram map, lever
 * arms and hub configuration to a Gyro port, two _Mon servers and a disabled pipe 30 into port 7.
 * Management commands come off the hub stream as A5 frames through ReadCommand, and each is
 * answered by Reply with a frame carrying XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FeedPages;
using HubComms;
using PageInterfaces;
using ViewWrapper;
using Xunit;

namespace TeldetraConsole.Tests.Graph
{
  // ucViewWrap as a graph view drives it: its link to a _MonNN server (a TcpListener here) and
  // the management port talking to a stand-in hub (another listener).
  [Collection("Hub")]
  public class ViewWrapTests : IDisposable
  {
    /// <summary>
    /// Collects logged lines under a lock; Count gives how many contain a substring, which the
    /// tests use to count enable notices and list refreshes.
    /// </summary>
    class Log : IErrorReport
    {
      public List<string> Lines = new List<string>();
      public void LogMsg(string s) { lock (Lines) Lines.Add(s); }
      public void Report(byte[] b) { }
      public void SendAlarm(Ixmebex.HubHelper.Telegram tg) { }
      public int Count(string s) { lock (Lines) return Lines.Count(l => l.Contains(s)); }
    }

    /// <summary>
    /// The management link is made only by the first constructor and reused by every later
    /// instance; that instance's Dispose stops the hub listener, but the stream already accepted
    /// from it stays open.
    /// </summary>
    static ManagementPort s_Mp;
    static NetworkStream s_Hub;
    Log m_Log = new Log();
    List<TcpListener> m_Listeners = new List<TcpListener>();

    public ViewWrapTests()
    {
      GenericPage.s_Report = m_Log;
      TelegramCfg.LoadConfig(Xml("<TelegramMap><Telegram><Name>SON1</Name><Id>1</Id></Telegram></TelegramMap>"));
      LeverArmCfg.LoadDefaults();
      if (s_Mp == null)
      {
        TcpListener hub = Listen();
        ManagementPortCfg cfg = new ManagementPortCfg();
        cfg.SetIpAddress(IPAddress.Loopback);
        cfg.SetSocketId((uint)((IPEndPoint)hub.LocalEndpoint).Port);
        s_Mp = new ManagementPort(cfg);
        s_Hub = hub.AcceptTcpClient().GetStream();
      }
      s_Mp.SetPort();
      HubReport.GetReport().m_lsPorts = null;
      HubConfigMain.GetConfig().ProcessXml(Xml("<TeldetraHub><Ports>" + Port(2, "Gyro") + Port(7, "_Mon01") + Port(9, "_Mon02")
        + "</Ports><Routing>" + Pipe(30, "_p07_01", 7, false) + "</Routing></TeldetraHub>"));
    }

    public void Dispose()
    {
      m_Listeners.ForEach(l => l.Stop());
    }

    static XmlElement Xml(string s) { XmlDocument d = new XmlDocument(); d.LoadXml(s); return d.DocumentElement; }
    static string Port(int id, string name) { return string.Format("<NetServer><UID>{0}</UID><Name>{1}</Name><IpAddress>127.0.0.1</IpAddress></NetServer>", id, name); }
    /// <summary>
    /// Every pipe comes from port 2 with filter 0001; the bool is formatted as True or False in the
    /// Enabled element.
    /// </summary>
    static string Pipe(int id, string name, int outPort, bool en)
    {
      return string.Format("<Pipe><UID>{0}</UID><Name>{1}</Name><InPort>2</InPort><OutPort>{2}</OutPort><Filter>0001</Filter><Enabled>{3}</Enabled></Pipe>", id, name, outPort, en);
    }

    TcpListener Listen()
    {
      TcpListener l = new TcpListener(IPAddress.Loopback, 0);
      l.Start();
      m_Listeners.Add(l);
      return l;
    }

    // A5 frame: start, tag (lever arm, msg), length of the whole frame, 6 timestamp bytes, payload, XOR, 5A.
    static byte[] Frame(byte leverArm, byte msg, string payload)
    {
      List<byte> f = new List<byte> { 0xA5, leverArm, msg };
      // Thirteen bytes of framing: start, two tag bytes, two length bytes, six timestamp bytes,
      // XOR and end. A 2-character payload gives 15, written low byte first as 0x0F, 0x00.
      int len = payload.Length + 13;
      f.Add((byte)len); f.Add((byte)(len >> 8));
      f.AddRange(new byte[6]);
      f.AddRange(Encoding.ASCII.GetBytes(payload));
      // XOR of every byte so far, start and length bytes included; the end byte is added after it.
      f.Add(f.Aggregate((byte)0, (a, b) => (byte)(a ^ b)));
      f.Add(0x5A);
      return f.ToArray();
    }

    /// <summary>
    /// After up to about 5 s for data, reads start, tag and length, then the rest of the frame by
    /// that length. The rest opens with six timestamp bytes and closes with XOR and end, so for a
    /// length of 37 the 32 bytes read give a 24-byte payload, trimmed of its line ending.
    /// </summary>
    static string ReadCommand()
    {
      WaitFor(() => s_Hub.DataAvailable);
      byte[] head = ReadBytes(5);
      byte[] rest = ReadBytes((head[3] | head[4] << 8) - 5);
      return Encoding.ASCII.GetString(rest, 6, rest.Length - 8).Trim();
    }

    static byte[] ReadBytes(int n)
    {
      byte[] b = new byte[n];
      // A read may return fewer bytes than asked, so it loops until n are in; a zero read means
      // the link closed.
      for (int i = 0, r = 1; i < n; i += r)
        if ((r = s_Hub.Read(b, i, n - i)) == 0) throw new System.IO.EndOfStreamException();
      return b;
    }

    static void Reply(string xml)
    {
      byte[] f = Frame(0, 0xFE, xml);
      s_Hub.Write(f, 0, f.Length);
    }

    static void WaitFor(Func<bool> done)
    {
      // Polls every 20 ms for up to 250 tries, about 5 s, and checks once more so a success on the
      // last try still passes.
      for (int i = 0; i < 250 && !done(); i++) Thread.Sleep(20);
      Assert.True(done());
    }

    static T Find<T>(Control c) where T : Control
    {
      // Depth first: the control itself if it is a T, else the first match among its children in
      // order, or null.
      return c as T ?? c.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);
    }

    // Connects the view to its _MonNN server and returns the server's end of the link.
    NetworkStream Connect(ucViewWrap vw, ushort id)
    {
      TcpListener mon = Listen();
      // The listener was bound to port 0, so the config is given the port the system actually
      // picked.
      vw.Connect(new MonitorPortCfg("127.0.0.1", (uint)((IPEndPoint)mon.LocalEndpoint).Port), id);
      return mon.AcceptTcpClient().GetStream();
    }

    static string Status(ucViewWrap vw) { return Find<StatusStrip>(vw).Items[1].Text; }

    [Fact]
    public void MotionTelegramReachesMessageDetailAndCurrentView()
    {
      ucViewWrap vw = new ucViewWrap();
      NetworkStream mon = Connect(vw, 7);
      vw.ShowActiveControl(1);
      byte[] f = Frame(0, (byte)TelegramCfg.TelegramMsgs.SON1, "$PSON1:-001500 002000 000250 001000-002000 123456A\r\n");
      mon.Write(f, 0, f.Length);

      ucRealAttitude ra = Find<ucRealAttitude>(vw);
      WaitFor(() => ra.m_Samples.Count == 1);
      Assert.Equal(new[] { 123.456, 1.0, -2.0 }, ra.m_Samples[0]);
      Assert.StartsWith("24 50 53 4F 4E 31", Find<TextBox>(vw).Lines[0]);
    }

    [Fact]
    public void AddSendsNewPipeWithTheTelegramFilterThenEnablesIt()
    {
      HubReport.GetReport();
      // port 2: connected, one tag (lever arm 0, SON1); no pipes
      HubReport.ProcessReport(new byte[] { 0, 1, 0, 2, 0, 2, 0, 0, 0, 0, 1, 0, 1, 0, 0, 0 });
      ucViewWrap vw = new ucViewWrap();
      Connect(vw, 7);
      ComboBox cmb = Find<ComboBox>(vw);
      Assert.Single(cmb.Items);
      cmb.SelectedIndex = 0;
      Button add = vw.Controls.Find("btnAdd", true).Cast<Button>().Single();
      Assert.True(add.Enabled);
      // Called by reflection because PerformClick raises no click on a button that cannot be
      // selected, as in a view that was never shown.
      typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(add, new object[] { EventArgs.Empty });

      // The name follows the existing _p07_01 into port 7, the in port is the reported port 2, and
      // the filter is the one reported tag.
      Assert.Equal("NWPP:NM_p07_02,IN2,OT7,FL0001", ReadCommand());
      Reply("<PipeConfiguration>" + Pipe(31, "_p07_02", 7, false) + "</PipeConfiguration>");
      Assert.Equal("ENPP:ID 31", ReadCommand());
      Reply("<PipeConfiguration>" + Pipe(31, "_p07_02", 7, true) + "</PipeConfiguration>");
      CheckedListBox clb = Find<CheckedListBox>(vw);
      WaitFor(() => clb.Items.Count == 2 && clb.GetItemChecked(1) && !clb.GetItemChecked(0));
      // the hub's own update of the check is not sent back to it
      Thread.Sleep(700);
      // The check set from the hub's enabled reply must not go back out as another enable command.
      Assert.False(s_Hub.DataAvailable);
    }

    [Fact]
    public void CheckingAPipeSendsEnablePipe()
    {
      ucViewWrap vw = new ucViewWrap();
      Connect(vw, 7);
      Find<CheckedListBox>(vw).SetItemChecked(0, true);
      Assert.Equal("ENPP:ID 30", ReadCommand());
      Reply("<PipeConfiguration>" + Pipe(30, "_p07_01", 7, true) + "</PipeConfiguration>");
      WaitFor(() => m_Log.Count("Enabled") == 1);
    }

    [Fact]
    public void ErrorReplyReachesStatusLabel()
    {
      // Pipe 30 loaded as enabled, so clearing its check sends a disable.
      HubConfigMain.GetConfig().ProcessXml(Xml("<TeldetraHub><Ports>" + Port(2, "Gyro") + Port(7, "_Mon01")
        + "</Ports><Routing>" + Pipe(30, "_p07_01", 7, true) + "</Routing></TeldetraHub>"));
      ucViewWrap vw = new ucViewWrap();
      Connect(vw, 7);
      Find<CheckedListBox>(vw).SetItemChecked(0, false);
      Assert.Equal("DSPP:ID 30", ReadCommand());
      Reply("<ErrorString Error=\"Pipe 30 busy\" />");
      WaitFor(() => Status(vw) == "Pipe 30 busy");
    }

    [Fact]
    public void PipeUpdatesRefreshTheListOncePerUpdate()
    {
      ucViewWrap vw = new ucViewWrap();
      Connect(vw, 9);
      HubConfigMain.GetConfig().ProcessXml(Xml("<PipeConfiguration>" + Pipe(40, "_p09_01", 9, true) + "</PipeConfiguration>"));
      HubConfigMain.GetConfig().ProcessXml(Xml("<PipeConfiguration>" + Pipe(41, "_p09_02", 9, true) + "</PipeConfiguration>"));
      WaitFor(() => Find<CheckedListBox>(vw).Items.Count == 2);
      // each update refreshes the list once: pipe 40 is listed by the first and the second
      Assert.Equal(2, m_Log.Count("Pipe: 40 from"));
    }

    [Fact]
    public void ViewBuildsBeforeTheFirstMonitorReport()
    {
      Assert.Empty(Find<ComboBox>(new ucViewWrap()).Items);
      // a report naming a port the configuration does not hold yet is passed over
      HubReport.ProcessReport(new byte[] { 0, 1, 0, 5, 0, 2, 0, 0, 0, 0, 1, 0, 1, 0, 0, 0 });
      Assert.Empty(Find<ComboBox>(new ucViewWrap()).Items);
    }
  }
}
