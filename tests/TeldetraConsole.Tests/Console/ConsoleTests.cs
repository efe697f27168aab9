using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using FeedPages;
using HubComms;
using HubConfig;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using PageInterfaces;
using TeldetraConsole.Tests.Alarms;
using TeldetraConsole.Tests.Hub;
using Xunit;
using Cfg = FeedPages.HubConfigMain;

namespace TeldetraConsole.Tests.ConsoleWindows
{
  /// <summary>
  /// The windows as Program.Main builds them, on the program's UI thread, with the management,
  /// monitor and Lodestar links pointed at test hubs. Settings saves go to a temp file.
  /// </summary>
  public class ConsoleHost : IDisposable
  {
    public TestHub Hub = new TestHub();
    public readonly TestHub Monitor = new TestHub(), Ls = new TestHub();
    public readonly Settings Settings = Settings.GetSettings();
    public readonly string SavedFile = Path.Combine(Path.GetTempPath(), "ConsoleTests.Settings.xml");
    public TeldetraAppBar Bar;
    public TeldetraMain Main;
    public LSConfig Lodestar;
    public bool SplashClosed;
    public bool[] Started;   // bar, hub window, Lodestar window visible; hub window's Tag is the bar
    public bool LsLinked;
    public bool ManagerTicked;   // Advanced > Connections > Manager, within 2 s of the start's link

    public ConsoleHost()
    {
      Assert.Equal("127.0.0.1:4004", Settings.m_AlPort.GetIpAddress() + ":" + Settings.m_AlPort.GetSocketId()); // the shipped file
      Settings.s_FileName = SavedFile;
      Settings.m_ManagementPort.SetIpAddress(IPAddress.Loopback);
      Settings.m_ManagementPort.SetSocketId((uint)Hub.Port);
      Settings.m_MonitorPort.SetSocketId((uint)Monitor.Port);
      ((LodestarPortCfg)Settings.m_LsPort).SetSocketId((uint)Ls.Port);
      LodestarPort.s_Config = Settings.m_LsPort;   // as at a fresh start: the hub window builds the port
      typeof(LodestarPort).GetField("s_Port", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
      GenericPage.s_Port = null;
      Cfg.GetConfig().m_bShowHubPorts = false;
      Cfg.GetConfig().m_PortList.Clear();   // no hub has reported ports yet
      Ui.Run(() => AlarmPage.AlarmHandler.GetHandler());   // the alarm page stays on the shared UI thread

      Bar = Ui.Run(() =>
      {
        LSConfig.s_bHosted = true;
        var splash = new SplashScreenForm();
        splash.StartSplashScreenMode();
        splash.Show();
        Application.DoEvents();
        var bar = new TeldetraAppBar();
        bar.Shown += delegate { splash.Close(); SplashClosed = true; };
        bar.Show();
        return bar;
      });
      Main = F<TeldetraMain>(Bar, "m_fmHub");
      Lodestar = F<LSConfig>(Bar, "m_fmLS");
      Started = Ui.Run(() => new[] { Bar.Visible, Main.Visible, Lodestar.Visible, Main.Tag == Bar });
      Hub.Accept();
      var sw = System.Diagnostics.Stopwatch.StartNew();
      while (!(ManagerTicked = Ui.Run(() => F<ToolStripMenuItem>(Main, "managementToolStripMenuItem").Checked)) && sw.ElapsedMilliseconds < 2000) Thread.Sleep(20);
    }

    public static T F<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o); }

    public void Dispose()
    {
      var ports = new[] { "m_Manager", "m_Monitor", "m_LsPort", "m_AlPort" }.Select(p => F<CommandQueue>(Main, p)).ToList();
      Ui.Run(() =>
      {
        typeof(TeldetraMain).GetField("m_bAskingForHub", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main, true);
        ports.ForEach(p => p.Disconnect());
        Bar.Hide(); Application.DoEvents();
        Main.Dispose(); Lodestar.Dispose(); Bar.Close();
        return 0;
      });
      // The closed program's windows and links come off the shared singletons and static events.
      Func<object, bool> gone = o => (o is Control && ((Control)o).IsDisposed) || ports.Contains(o);
      foreach (Type t in typeof(TeldetraMain).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
          Strip(f, null, gone);
      foreach (FieldInfo f in typeof(Cfg).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
        Strip(f, Cfg.GetConfig(), gone);
      Hub.Dispose(); Monitor.Dispose(); Ls.Dispose();
      File.Delete(SavedFile);
      Ui.Park();
    }

    static void Strip(FieldInfo f, object o, Func<object, bool> gone)
    {
      var d = typeof(Delegate).IsAssignableFrom(f.FieldType) ? (Delegate)f.GetValue(o) : null;
      if (d == null) return;
      foreach (Delegate x in d.GetInvocationList())
        if (gone(x.Target)) d = Delegate.Remove(d, x);
      f.SetValue(o, d);
    }
  }

  [Collection("Hub")]
  public class ConsoleTests : IClassFixture<ConsoleHost>
  {
    readonly ConsoleHost H;
    public ConsoleTests(ConsoleHost h) { H = h; }

    static T F<T>(object o, string name) { return ConsoleHost.F<T>(o, name); }
    static T Ctl<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }

    void Click(object form, string item) { Ui.Run(() => { F<ToolStripItem>(form, item).PerformClick(); return 0; }); }

    /// <summary>
    /// Runs a menu job on the UI thread, each window it opens answered in turn by a step; a window
    /// still open after 5 s is closed and fails the job.
    /// </summary>
    void Job(object form, string item, params Action<Form>[] steps)
    {
      Exception failed = null;
      Ui.Run(() =>
      {
        var before = Application.OpenForms.Cast<Form>().ToList();
        var seen = new HashSet<Form>(before);
        var sw = System.Diagnostics.Stopwatch.StartNew();
        var t = new System.Windows.Forms.Timer { Interval = 50 };
        int i = 0;
        t.Tick += (s, e) =>
        {
          if (sw.ElapsedMilliseconds > 5000)
          {
            t.Stop(); failed = failed ?? new TimeoutException("window left open");
            foreach (Form x in Application.OpenForms.Cast<Form>().Except(before).ToList()) x.Close();
            return;
          }
          Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !seen.Contains(x));
          if (f == null || i == steps.Length) return;
          seen.Add(f);
          Action<Form> step = steps[i++];   // posted, so that the timer goes on while it waits on a window
          f.BeginInvoke(new Action(() => { try { step(f); } catch (Exception ex) { failed = ex; f.Close(); } }));
        };
        t.Start(); F<ToolStripItem>(form, item).PerformClick(); t.Stop();
        return 0;
      });
      if (failed != null) throw failed;
    }

    /// <summary>Fills the named boxes (name, text, ...) and presses OK.</summary>
    static Action<Form> Ok(params string[] fields)
    {
      return f =>
      {
        for (int i = 0; i < fields.Length; i += 2) Ctl<Control>(f, fields[i]).Text = fields[i + 1];
        f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
      };
    }

    static Action<Form> Confirm(string title) { return f => { Assert.Equal(title, f.Text); f.DialogResult = DialogResult.OK; }; }

    void Select(string path)   // a click in the tree
    {
      Ui.Run(() =>
      {
        TreeNode n = F<TreeView>(H.Main, "tvMain").Nodes[0];
        foreach (string name in path.Split('/')) n = n.Nodes.Cast<TreeNode>().First(c => c.Text == name);
        return n.TreeView.SelectedNode = n;
      });
    }

    /// <summary>The next management command; the reply lets the queue send the one after it.</summary>
    string Next(string reply = "<HubMonitoring Status=\"ON\"/>") { string s = H.Hub.ReadText(5000); H.Hub.Send(reply); return s; }

    SerialPortConfig m_Gyro = new SerialPortConfig { Name = "Gyro" }, m_Ls = new SerialPortConfig { Name = "Lodestar" };
    PipeConfig m_ToLs, m_ToAlarms;

    /// <summary>View > Refresh answered with a hub of two ports, the hub's own ports and two pipes.</summary>
    void Refresh()
    {
      NetServer mon = HubXml.Server("_HubMonitor"), ls = HubXml.Server("_LsCommands"), al = HubXml.Server("_LsAlarms");
      mon.SocketId = (uint)H.Monitor.Port; ls.SocketId = (uint)H.Ls.Port; al.SocketId = 4004;
      m_ToLs = new PipeConfig { Name = "toLs", InPort = m_Gyro.Uid, OutPort = m_Ls.Uid, Filter = new TelegramUid(1, 2) };
      m_ToAlarms = new PipeConfig { Name = "toAlarms", InPort = m_Gyro.Uid, OutPort = al.Uid, Filter = new TelegramUid(0, 90) };
      Click(H.Main, "RefreshMenuItem");
      Assert.Equal("gtcf:\r\n", Next(HubXml.Hub(new PortConfig[] { m_Gyro, m_Ls, mon, ls, al }, m_ToLs, m_ToAlarms).OuterXml));
      Assert.Equal("LSSR:\r\n", Next("<SerialList Com=\"COM1\"/>"));
      Assert.Equal("LSFL:\r\n", Next("<FileList Names=\"hub1,hub2\"/>"));
      Ui.Wait(() => F<List<ToolStripItem>>(H.Bar, "m_tsBtnPorts").Select(b => ((PortConfig)b.Tag).Uid).SequenceEqual(new[] { m_Gyro.Uid, m_Ls.Uid }));
    }

    [Fact]
    public void StartBuildsTheBarTheHubWindowAndTheHostedLodestarWindow()
    {
      Assert.Equal(new[] { true, true, false, true }, H.Started);
      Ui.Wait(() => H.SplashClosed);
      // Hosted, the Lodestar window takes neither the log nor a link of its own.
      Assert.Same(H.Main, GenericPage.s_Report);
      Assert.Same(LodestarPort.GetPort(), GenericPage.s_Port);
      Assert.True(H.ManagerTicked);
    }

    // The tree holds the visible ports with each pipe under its out port; the bar has a light per
    // visible port; a hub port named Lodestar brings up the Lodestar window.
    [Fact]
    public void TeldetraHubReplyFillsTheTreeAndThePortButtons()
    {
      Refresh();
      TreeView tv = F<TreeView>(H.Main, "tvMain");
      Assert.Equal(new[] { "Gyro", "Lodestar:toLs" }, Ui.Run(() =>
        tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text + string.Concat(n.Nodes.Cast<TreeNode>().Select(c => ":" + c.Text))).ToArray()));
      Assert.Equal(new[] { "Gyro", "Lodestar" }, Ui.Run(() => F<List<ToolStripItem>>(H.Bar, "m_tsBtnPorts").Select(b => b.ToolTipText).ToArray()));
      Ui.Wait(() => H.Lodestar.Visible && F<ToolStripButton>(H.Bar, "tsBtnLodestar").Checked);

      // A pipe into a hidden port, picked in the diagram, shows the pipe panel.
      Ui.Run(() => { Cfg.GetConfig().SelectedPipe = m_ToAlarms.m_Uid; return 0; });
      Assert.True(Ui.Run(() => F<Control>(H.Main, "ucPipeConfig1").Visible));
    }

    // A reload of the configuration keeps the operator's selection: the tree rebuilt under it does
    // not select another port by itself.
    [Fact]
    public void ReloadKeepsTheSelectedPort()
    {
      Refresh();
      Select("Lodestar");
      Refresh();
      Assert.Equal(m_Ls.Uid, Cfg.GetConfig().SelectedPort);
      Assert.Equal("Lodestar", Ui.Run(() => F<TreeView>(H.Main, "tvMain").SelectedNode.Text));
    }

    // The pipe panel's Apply sends the edited fields of the pipe selected in the tree, then asks for
    // the configuration again and shows the pipe as the hub now has it.
    [Fact]
    public void PipePanelApplySendsTheEditedPipe()
    {
      Refresh();
      Select("Lodestar/toLs");
      Control panel = F<Control>(H.Main, "ucPipeConfig1");
      string first = Ui.Run(() =>   // the first telegram, which the name edit's refilter selects again
      {
        TelegramSelect tg = Ctl<TelegramSelect>(panel, "tgSelect");
        Ctl<ComboBox>(tg, "cmbMsg").SelectedIndex = 0;
        string chosen = tg.Uid.ToString();
        Ctl<TextBox>(panel, "tbName").Text = "toLs1";
        Ctl<Button>(panel, "btnApply").PerformClick();
        return chosen;
      });
      Assert.Contains("FL " + first, Next());
      Assert.Equal("gtcf:\r\n", Next(HubXml.Hub(new PortConfig[] { m_Gyro, m_Ls }, m_ToLs).OuterXml));
      string fl = Ui.Run(() =>
      {
        TelegramSelect tg = Ctl<TelegramSelect>(panel, "tgSelect");   // the filter is edited before the name
        ComboBox msg = Ctl<ComboBox>(tg, "cmbMsg");
        msg.SelectedIndex = msg.Items.Count - 1;
        string chosen = tg.Uid.ToString();
        Ctl<TextBox>(panel, "tbName").Text = "toLs2";
        Ctl<Button>(panel, "btnApply").PerformClick();
        return chosen;
      });
      string cfpp = Next();
      Assert.StartsWith("CFPP:ID " + m_ToLs.m_Uid + ",NM toLs2,", cfpp);
      Assert.Contains("FL " + fl, cfpp);
      m_ToLs.Name = "toLs2";
      Assert.Equal("gtcf:\r\n", Next(HubXml.Hub(new PortConfig[] { m_Gyro, m_Ls }, m_ToLs).OuterXml));
      Ui.Wait(() => Ctl<Label>(panel, "lblPipeName").Text == "toLs2");   // the panel shows the reloaded pipe
    }

    // Advanced > Connections > Monitor opens the hub monitor; a status report sets the port's light to
    // the image HubPortReport.GetConnImageIndex names (the placeholder art painted apart here).
    [Fact]
    public void MonitorReportTurnsThePortLight()
    {
      Refresh();
      Color[] paint = { Color.Red, Color.Yellow, Color.Lime, Color.Blue, Color.Magenta, Color.Cyan };
      ImageList lights = F<ImageList>(H.Bar, "imgIndicators");
      Ui.Run(() =>
      {
        Assert.Equal(6, lights.Images.Count);
        lights.Images.Clear();
        foreach (Color c in paint) { var b = new Bitmap(16, 16); using (Graphics g = Graphics.FromImage(b)) g.Clear(c); lights.Images.Add(b); }
        return 0;
      });
      Click(H.Main, "monitorToolStripMenuItem");
      H.Monitor.Accept();
      var port = new HubPortReport { m_Id = m_Gyro.Uid, m_nConnectionStatus = 2, m_rx = 10, m_tx = 0 };
      Color want = paint[port.GetConnImageIndex()];   // green, rx only
      var report = new List<byte> { (byte)HubReportMsg.Stats, 1, 0 };
      report.AddRange(port.GetStats(1));
      report.AddRange(new byte[] { 0, 0 });
      H.Monitor.Send(report.ToArray());
      Ui.Wait(() => ((Bitmap)H.Bar.FindPortButton(m_Gyro.Uid).Image).GetPixel(8, 8).ToArgb() == want.ToArgb());
    }

    [Fact]
    public void FileMenuJobsSendTheirCommands()
    {
      Refresh();
      Job(H.Main, "loadToolStripMenuItem", Ok("tbSelected", "hub2"));
      Assert.Equal("LDCF:FLhub2\r\n", Next());

      File.Delete(H.SavedFile);
      Job(H.Main, "saveToolStripMenuItem");
      Assert.Equal("SVCF:\r\n", Next());
      Assert.True(File.Exists(H.SavedFile));

      Job(H.Main, "configurationAsToolStripMenuItem", Ok("tbFile", "hub3"));
      Assert.Equal("svcn:FL hub3\r\n", Next());
      Job(H.Main, "flushLogsToolStripMenuItem");
      Assert.Equal("LGFL:\r\n", Next());
      Job(H.Main, "stopHubToolStripMenuItem");
      Assert.Equal("Exit:\r\n", Next());
    }

    [Fact]
    public void ConfigureAndViewMenuJobsSendTheirCommands()
    {
      Refresh();
      string[] shown = null;
      Job(H.Main, "loggingToolStripMenuItem", f =>
      {
        shown = new[] { "tbLogPath", "tbLogSize", "tbPeriod" }.Select(n => Ctl<TextBox>(f, n).Text).ToArray();
        Ok("tbLogPath", @"D:\Logs", "tbLogSize", "100")(f);
      });
      Assert.Equal(new[] { @"C:\Logs", "50", "15" }, shown);
      Assert.Equal("CFLG:DR \"D:\\Logs\",SZ 100,\r\n", Next());

      Job(H.Main, "addPortToolStripMenuItem", f =>
      {
        Ctl<ComboBox>(f, "cmbFormat").SelectedItem = "A5";
        Ctl<ComboBox>(f, "cmbType").SelectedItem = "Client";
        Ok("tbName", "Echo")(f);
      });
      Assert.Equal("NWPT:NMEcho,FMA5,TPClient\r\n", Next());

      Select("Gyro");
      Job(H.Main, "removePortToolStripMenuItem", Confirm("Delete Port"));
      Assert.Equal("DLPT:ID" + m_Gyro.Uid + "\r\n", Next());

      Job(H.Main, "addPipeToolStripMenuItem", f =>
      {
        Ctl<ComboBox>(f, "cmbInPort").SelectedItem = "Gyro";
        Ctl<ComboBox>(f, "cmbOutPort").SelectedItem = "Lodestar";
        Ctl<TelegramSelect>(f, "tgSelect").Uid = new TelegramUid(1, 2);
        Ok("tbName", "p2")(f);
      });
      Assert.Equal(string.Format("NWPP:NMp2,IN{0},OT{1},FL0102\r\n", m_Gyro.Uid, m_Ls.Uid), Next());
      Assert.Equal("gtcf:\r\n", Next());

      Select("Lodestar/toLs");
      Job(H.Main, "removePipeToolStripMenuItem", Confirm("Delete Pipe"));
      Assert.Equal("DLPP:ID" + m_ToLs.m_Uid + "\r\n", Next());
      Assert.Equal("gtcf:\r\n", Next());

      string graph = string.Format("NWPT:NM_Mon{0:D2},FMA5,TPServer\r\n", Cfg.GetConfig().m_nViewerCount + 1);
      Job(H.Main, "addGraphToolStripMenuItem");
      Assert.Equal(graph, Next());
      Job(H.Bar, "tsBtnChart");
      Assert.Equal(graph, Next());
    }

    // The hub going away brings the hub-connection prompt with its reason; OK there connects to the
    // address given.
    [Fact]
    public void LostManagementLinkBringsTheHubConnectionPrompt()
    {
      H.Hub.Dispose();
      fmHubConnect prompt = null;
      Ui.Wait(() => (prompt = Application.OpenForms.OfType<fmHubConnect>().FirstOrDefault(f => f.Visible)) != null);
      Assert.True(Ui.Run(() => Ctl<Label>(prompt, "lblReason").Visible));

      H.Hub = new TestHub();
      Ui.Run(() =>
      {
        Ctl<NumericUpDown>(prompt, "nudSocket").Value = H.Hub.Port;
        Ok("tbIpAddress", "127.0.0.1")(prompt);
        return 0;
      });
      H.Hub.Accept();
      Ui.Wait(() => !prompt.Visible && F<ToolStripMenuItem>(H.Main, "managementToolStripMenuItem").Checked);
      Assert.Equal((uint)H.Hub.Port, H.Settings.m_ManagementPort.GetSocketId());
    }

    // Configure > Hub Connection: an address that does not parse keeps the dialog open with a message,
    // still open once the dialog's loop has run on after the click.
    [Fact]
    public void HubConnectionWithBadAddressStaysOpenWithMessage()
    {
      bool open = false;
      string box = null;
      Job(H.Main, "hubConnectionToolStripMenuItem", f =>
      {
        Ok("tbIpAddress", "hub.local")(f);
        f.BeginInvoke(new Action(() => { open = f.Visible; f.Close(); }));
      }, f => { box = f.Text; f.Close(); });
      Assert.Equal("Hub Connection", box);
      Assert.True(open);
      Assert.Null(H.Hub.ReadFrame(500));   // nothing sent, the link stays
      Assert.Equal((uint)H.Hub.Port, H.Settings.m_ManagementPort.GetSocketId());
    }

    // What SaveXml writes LoadXml reads back whole (links, Lodestar link, telegram and lever-arm maps),
    // and loading makes its Lodestar link the live one; a serial Lodestar link comes back serial.
    [Fact]
    public void SettingsSaveThenLoadKeepsEverySection()
    {
      string a = Path.GetTempFileName(), b = Path.GetTempFileName();
      try
      {
        H.Settings.SaveXml(a);
        var back = new Settings();
        back.LoadXml(a);
        back.SaveXml(b);
        Assert.Equal(File.ReadAllText(a), File.ReadAllText(b));
        Assert.Same(back.m_LsPort, LodestarPort.s_Config);
        Assert.Contains("<TelegramType>", File.ReadAllText(a));

        back.m_LsPort = new LsPortSerialCfg("COM3");
        back.SaveXml(b);
        back.LoadXml(b);
        Assert.Equal("COM3", ((LsPortSerialCfg)back.m_LsPort).GetPortId());
      }
      finally
      {
        LodestarPort.s_Config = H.Settings.m_LsPort;
        File.Delete(a); File.Delete(b);
      }
    }

    // Advanced > Connections > Manager is the operator's own act: turning the link off brings no
    // lost-link prompt (a window left open fails the job), and turning it on connects again.
    [Fact]
    public void ManagerToggleDisconnectsWithoutPromptAndConnectsAgain()
    {
      ToolStripMenuItem manager = F<ToolStripMenuItem>(H.Main, "managementToolStripMenuItem");
      Ui.Wait(() => manager.Checked);
      Job(H.Main, "managementToolStripMenuItem");
      Assert.False(Ui.Run(() => manager.Checked));
      Assert.Equal(ConnectionStatus.Disconnected, F<CommandQueue>(H.Main, "m_Manager").GetStatus());
      Job(H.Main, "managementToolStripMenuItem");
      H.Hub.Accept();
      Ui.Wait(() => manager.Checked);
    }

    /// <summary>The Lodestar link opened (Advanced > Connections > Lodestar), its window shown on the Terminal tab.</summary>
    ucTerminal OpenTerminal()
    {
      if (!H.LsLinked) { Click(H.Main, "lodestarToolStripMenuItem"); H.Ls.Accept(); H.LsLinked = true; }
      Ui.Wait(() => F<bool>(H.Lodestar, "m_bInitTermianlTab"));
      Click(H.Bar, "tsBtnLodestar");
      return Ui.Run(() =>
      {
        F<TabControl>(H.Lodestar, "tabControl1").SelectedTab = F<TabPage>(H.Lodestar, "tabTerminal");
        return F<ucTerminal>(H.Lodestar, "ucTerminal1");
      });
    }

    /// <summary>Reads the Lodestar link until that line comes; false when it does not within ms.</summary>
    bool LsSends(string line, int ms)
    {
      var sw = System.Diagnostics.Stopwatch.StartNew();
      for (string t; sw.ElapsedMilliseconds < ms && (t = H.Ls.ReadText(ms - (int)sw.ElapsedMilliseconds)) != null; )
        if (t == line) return true;
      return false;
    }

    // Typed commands go out upper-cased, the next only once the instrument has answered OK.
    [Fact]
    public void TerminalSendsTypedCommandWhenInstrumentAnswersOk()
    {
      TextBox tb = F<TextBox>(OpenTerminal(), "tbCmd");
      foreach (string cmd in new[] { "sys type", "op 1 list" })
        Ui.Run(() => { tb.Text = cmd; return typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
          .Invoke(tb, new object[] { new KeyPressEventArgs('\r') }); });
      Assert.True(LsSends("SYS TYPE\r\n", 5000));
      Assert.False(LsSends("OP 1 LIST\r\n", 1000));
      H.Ls.Send("OK\r\n", 0);
      Assert.True(LsSends("OP 1 LIST\r\n", 3000));
      H.Ls.Send("OK\r\n", 0);
    }

    // A command mode entered elsewhere (as the Time page does) shows in the Command Mode box and is
    // not sent to the instrument a second time.
    [Fact]
    public void TerminalShowsCommandModeWithoutSendingItAgain()
    {
      ucTerminal term = OpenTerminal();
      Func<int> entries = () => Regex.Matches(Encoding.ASCII.GetString(H.Ls.Loose.ToArray()), "\u0010cmd\r\n").Count;
      H.Ls.ReadFrame(300);
      int before = entries();
      LodestarPort.GetPort().SetCommandMode(true);
      H.Ls.Send("OK\r\n", 0);
      Ui.Wait(() => F<CheckBox>(term, "cbCommandMode").Checked);
      H.Ls.ReadFrame(500);
      LodestarPort.GetPort().SetEscape(true);
      Assert.Equal(1, entries() - before);
    }
  }
}
