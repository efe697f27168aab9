/*
 * Exercises the Lodestar configuration pages, the command queue, the configuration file download,
 * the XModem sender and the lever-arm parser against an in-memory instrument port. TestPort
 * records every command sent and feeds text back through LodestarPort's response path, so pages
 * see replies as they would from the instrument. It also holds the single data listener and passes
 * raw byte blocks to a test hook. PagesHost installs that port and the other static settings once
 * for the class and shows the system and analog pages on one form. Because that state is static,
 * the collection disables parallel runs, and each test starts by marking the port connected and
 * draining old commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ALogPage;
using FeedPages;
using HubComms;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using PageInterfaces;
using SystemPage;
using XModem;
using Xunit;

namespace TeldetraConsole.Tests.Pages
{
  // The Lodestar command port as the pages see it: records what is sent; Reply feeds instrument
  // text through LodestarPort's own response path (LodestarCfg.ParseLine and the command-response
  // subscribers).
  public class TestPort : LodestarPort, ILodestar
  {
    /// <summary>
    /// Locked on each add and in Take, so a snapshot and its clearing happen together.
    /// </summary>
    public List<string> Sent = new List<string>();
    public ConnectionStatus Status = ConnectionStatus.Connected;
    /// <summary>
    /// Holds only the latest listener; removing any listener clears it, which the XModem test uses
    /// to see the link handed back.
    /// </summary>
    public DataReceivedEvent Listener;
    public Action<byte[]> OnBytes;

    public override void SendCmd(string s) { lock (Sent) Sent.Add(s); }
    public override void SendCmdNow(string s) { lock (Sent) Sent.Add(s); }
    public override void SetForceEscape(bool b) { }
    /// <summary>
    /// OnBytes is set only by the XModem test.
    /// </summary>
    public override void SendByteArray(byte[] b) { OnBytes(b); }
    public override void AddDataReceivedListener(DataReceivedEvent ev) { Listener = ev; }
    public override void RemoveDataReceivedListener(DataReceivedEvent ev) { Listener = null; }
    ConnectionStatus ILodestar.GetStatus() { return Status; }
    void ILodestar.Connect() { }
    void ILodestar.Disconnect() { }
    /// <summary>
    /// Runs the text through the same subscribers a real instrument reply reaches; the tests read
    /// page fields right after it returns.
    /// </summary>
    public void Reply(string s) { FireProcessResponse(s); }
    public string[] Take() { lock (Sent) { string[] r = Sent.ToArray(); Sent.Clear(); return r; } }
  }

  /// <summary>
  /// Exposes protected members of ucSystem: AddCommand queues a command on the page and
  /// ConnectionHandler delivers a port status change.
  /// </summary>
  public class TestSystem : ucSystem
  {
    public void Queue(string s) { AddCommand(s); }
    public void PortStatus(ConnectionStatus c) { ConnectionHandler(c); }
  }

  // LSConfig's hosting: the port in GenericPage.s_Port, lever arms loaded, the pages on a shown form.
  public class PagesHost : IDisposable
  {
    class NoReport : IErrorReport
    {
      public void LogMsg(string s) { }
      public void Report(byte[] b) { }
      public void SendAlarm(Telegram tg) { }
    }

    public TestPort Port;
    public TestSystem System = new TestSystem();
    public ucAlogPage Alog = new ucAlogPage();
    public Form Form = new Form();

    public PagesHost()
    {
      GenericPage.s_Report = new NoReport();
      LodestarPort.s_Config = new LodestarPortCfg(IPAddress.Loopback, 4003);
      GenericPage.s_Port = Port = new TestPort();
      XmlDocument doc = new XmlDocument();
      // Lever arm ids 0 and 1 named CRP and IMU; the parser test looks up id 1 as "1-IMU".
      doc.LoadXml("<LeverArmMap><LeverArm><Name>CRP</Name><Id>0</Id></LeverArm><LeverArm><Name>IMU</Name><Id>1</Id></LeverArm></LeverArmMap>");
      LeverArmCfg.LoadConfig(doc.DocumentElement);
      Form.Controls.Add(System);
      // Places the analog page below the system page on the shared form.
      Alog.Top = 400;
      Form.Controls.Add(Alog);
      Form.Show();
      // Delivers a connected status to the system page as the port's status handler would.
      System.PortStatus(ConnectionStatus.Connected);
    }

    public void Dispose() { Form.Dispose(); }
  }

  /// <summary>
  /// Tests here share the static port and pages, so they must not run alongside each other.
  /// </summary>
  [CollectionDefinition("LodestarPages", DisableParallelization = true)]
  public class LodestarPagesCollection { }

  [Collection("LodestarPages")]
  public class SystemPageTests : IClassFixture<PagesHost>
  {
    PagesHost m_Host;
    TestPort Port { get { return m_Host.Port; } }

    public SystemPageTests(PagesHost host)
    {
      m_Host = host;
      // xUnit builds a new instance per test, so this undoes what a previous test left: status
      // back to connected and unread commands discarded.
      Port.Status = ConnectionStatus.Connected;
      Port.Take();
    }

    static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }

    static bool WaitFor(Func<bool> cond)
    {
      // Polls for about five seconds (500 steps of 10 ms), pumping Windows messages each step so
      // timers and invoked calls on this thread can run.
      for (int i = 0; i < 500 && !cond(); i++) { Application.DoEvents(); Thread.Sleep(10); }
      return cond();
    }

    [Fact]
    public void ResetSendsSystemCommandsAndRepliesFillThePage()
    {
      ((IWrappedPage)m_Host.System).Reset();
      // Reset queries port, system type, sound and the engineering list, in that order.
      Assert.Equal(new[] { "port", "sys type", "sys sound", "eng list" }, Port.Take());

      // Each line of one reply is parsed on its own, so a single block fills type, serial and
      // firmware.
      Port.Reply("UART Port 0\r\nSYS TYPE SURFACE\r\nSYS SOUND 0\r\nIMU SN AB-12\r\nFIRMWARE 2.03.00.692\r\n");
      Assert.Equal("SURFACE", Find<TextBox>(m_Host.System, "tbType").Text);
      Assert.Equal("AB-12", Find<TextBox>(m_Host.System, "tbSerial").Text);
      Assert.Equal("2.03.00.692", Find<TextBox>(m_Host.System, "tbFirmware").Text);
    }

    [Fact]
    public void ApplySendsAudibleAlarm()
    {
      // Sets the page's known sound state to 0 first, so ticking the box is a change that Apply
      // sends.
      Port.Reply("SYS SOUND 0\r\n");
      Find<CheckBox>(m_Host.System, "cbSound").Checked = true;
      IWrappedPage page = m_Host.System;
      Assert.True(page.IsApplyValid());
      page.Apply();
      Assert.Equal(new[] { "sys sound 1" }, Port.Take());
    }

    [Fact]
    public void LicenceWriteSendsKeyToInstrumentThenEngList()
    {
      Find<TextBox>(m_Host.System, "tbLicenceKey").Text = "1234-ABCD";
      Find<Button>(m_Host.System, "btnWrite").PerformClick();
      // The key is sent, and then the engineering list is requested again.
      Assert.Equal(new[] { "pic write 0 1234-ABCD", "eng list" }, Port.Take());
    }

    [Fact]
    public void ApplyWhenNotConnectedShowsMessageAndSendsNothing()
    {
      Port.Reply("SYS SOUND 0\r\n");
      Find<CheckBox>(m_Host.System, "cbSound").Checked = true;
      // Apply shows a modal box and blocks; the Windows Forms timer still ticks in the box's
      // message loop, finds it by title and closes it, so the call returns.
      Port.Status = ConnectionStatus.Disconnected;
      string shown = null;
      System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
      closer.Tick += (s, e) =>
      {
        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Not Connected");
        if (box != null) { shown = box.Text; closer.Stop(); box.Close(); }
      };
      closer.Start();
      ((IWrappedPage)m_Host.System).Apply();
      closer.Stop();
      // shown stays null if no box titled Not Connected appeared before Apply returned.
      Assert.Equal("Not Connected", shown);
      Assert.Empty(Port.Take());
    }

    [Fact]
    public void SendFileQueueWaitsForOkAndListsNotOk()
    {
      // The queue sends one command at a time: the second waits until the first is answered with
      // OK, which the 400 ms pause shows.
      m_Host.System.Queue("sys sound 1");
      m_Host.System.Queue("sys save flash");
      Assert.True(WaitFor(() => Port.Sent.Contains("sys sound 1")));
      Thread.Sleep(400);
      Assert.DoesNotContain("sys save flash", Port.Sent);

      Port.Reply("OK\r\n");
      Assert.True(WaitFor(() => Port.Sent.Contains("sys save flash")));
      // A NOT OK answer puts the failed command in a list window; only sys save flash appears, as
      // sys sound 1 was accepted.
      Port.Reply("NOT OK\r\n");

      Form list = null;
      Assert.True(WaitFor(() => (list = Application.OpenForms.OfType<fmCommandsList>().FirstOrDefault()) != null));
      // Reads and closes the list on the thread that owns its window.
      string[] items = (string[])list.Invoke(new Func<string[]>(() => Find<ListBox>(list, "m_lbCommands").Items.Cast<string>().ToArray()));
      list.Invoke(new Action(list.Close));
      Assert.Equal(new[] { "sys save flash" }, items);
    }

    [Fact]
    public void SavedConfigurationKeepsALineHoldingOk()
    {
      string path = Path.GetTempFileName();
      ConfigurationFileManager f = new ConfigurationFileManager(path);
      f.Show();
      // Opening the form starts the non-default settings download; reply lines are written to the
      // file until an OK line ends it.
      Assert.True(WaitFor(() => Port.Sent.Contains("sys nondefault list")));
      // LOOKOUT contains the letters OK, so this checks that a line merely holding OK is kept and
      // not taken as the end.
      Port.Reply("SYS TYPE LOOKOUT\r\n");
      Port.Reply("OK\r\n");
      Assert.True(WaitFor(() => f.IsDisposed));
      Assert.True(f.bSuccess);
      Assert.Equal("SYS TYPE LOOKOUT\r\n", File.ReadAllText(path));
      File.Delete(path);
    }

    [Fact]
    public void XModemSendsFileToReceiverAndGivesTheLinkBack()
    {
      // 1500 bytes need two 1024-byte blocks; the second is padded, so only the first 1500
      // received bytes are compared.
      byte[] file = Enumerable.Range(0, 1500).Select(i => (byte)(i * 3)).ToArray();
      string path = Path.GetTempFileName();
      File.WriteAllBytes(path, file);
      List<byte> received = new List<byte>();
      Port.OnBytes = b =>
      {
        byte[] ack = { 0x06 };
        // A 1029-byte block is STX 0x02, block number, its complement, 1024 data bytes and a
        // two-byte CRC; each block and the final EOT 0x04 are answered with ACK 0x06 through the
        // listener.
        if (b.Length == 1029 && b[0] == 0x02 && b[2] == (byte)~b[1]) received.AddRange(b.Skip(3).Take(1024));
        if (b.Length == 1029 || (b.Length == 1 && b[0] == 0x04)) Port.Listener(ref ack);
      };
      List<XModemStatus> states = new List<XModemStatus>();
      ManualResetEvent done = new ManualResetEvent(false);

      // Records each status; on the first status other than RUNNING it closes the file stream and
      // releases the waiting test.
      XModemClass xm = new XModemClass(Port, false, null, p => { states.Add(p.Status); if (p.Status != XModemStatus.RUNNING) { p.IOStream.Close(); done.Set(); } });
      // The transfer continues after XModemTransmit returns 0; the pause lets it register its data
      // listener before the receiver speaks.
      Assert.Equal(0, xm.XModemTransmit(path));
      Thread.Sleep(300);
      // The trailing C is the XModem receiver's request for CRC blocks; the text before it arrives
      // in the same chunk and has to be passed over.
      byte[] start = Encoding.ASCII.GetBytes("download IMU.HEX\r\nC");
      Port.Listener(ref start);

      Assert.True(done.WaitOne(10000));
      Assert.Equal(XModemStatus.COMPLETE, states.Last());
      Assert.Contains(XModemStatus.RUNNING, states);
      Assert.Equal(file, received.Take(1500).ToArray());
      // A null listener shows the sender removed itself from the port when it finished.
      Assert.Null(Port.Listener);
      xm.Dispose();
      File.Delete(path);
    }

    [Fact]
    public void AnalogPinsApplySendsOnlyChangedPins()
    {
      // Pin states come from the reply; only pin 2 changes, so only its command is sent, followed
      // by alog list.
      Port.Reply("ALOG POWER 1\r\nALOG 1 PITCH 10.0 RP 1\r\nALOG 2 NONE 1.0\r\n");
      // Index 2 of the pin's list is sent as ROLL.
      Find<ComboBox>(m_Host.Alog, "cmbPin2").SelectedIndex = 2;
      IWrappedPage page = m_Host.Alog;
      Assert.True(page.IsApplyValid());
      page.Apply();
      Assert.Equal(new[] { "alog 2 ROLL 1 rp 0", "alog list" }, Port.Take());
    }

    [Fact]
    public void LeverArmParserFillsLeverArmsAndAddsUnknownOnes()
    {
      // Initialise registers the parser with LodestarCfg, so the ParseLine calls below reach it.
      new LeverArmsPage.Parser().Initialise();
      LodestarCfg.ParseLine("SYS LA 1 0.5 -1.25 2");
      // Id 9 is not in the loaded map, so the parser adds it, and it is then found by its bare
      // number.
      LodestarCfg.ParseLine("SYS MA 9 1 2 3");
      Assert.Equal(new[] { 0.5, -1.25, 2 }, LeverArmCfg.FindLeverArmFromString("1-IMU").m_LeverArm);
      Assert.Equal(new[] { 1.0, 2, 3 }, LeverArmCfg.FindLeverArmFromString("9").m_MountingAngle);
    }
  }
}
