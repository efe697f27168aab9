using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FeedPages;
using HubComms;
using HubConfig;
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
    public readonly string SavedFile = Path.Combine(Path.GetTempPath(), "t9.Settings.xml");
    public TeldetraAppBar Bar;
    public TeldetraMain Main;
    public LSConfig Lodestar;
    public bool SplashClosed;

    public ConsoleHost()
    {
      Assert.Equal("127.0.0.1:4004", Settings.m_AlPort.GetIpAddress() + ":" + Settings.m_AlPort.GetSocketId()); // the shipped file
      Settings.s_FileName = SavedFile;
      Settings.m_ManagementPort.SetIpAddress(IPAddress.Loopback);
      Settings.m_ManagementPort.SetSocketId((uint)Hub.Port);
      Settings.m_MonitorPort.SetSocketId((uint)Monitor.Port);
      ((LodestarPortCfg)Settings.m_LsPort).SetSocketId((uint)Ls.Port);
      LodestarPort.NewPort(Settings.m_LsPort);   // as at a fresh start: no port left from other tests
      GenericPage.s_Port = null;
      Cfg.GetConfig().m_bShowHubPorts = false;
      Ui.Run(() => AlarmPage.AlarmHandler.GetHandler());   // the alarm page stays on the shared UI thread

      Bar = Ui.Run(() =>
      {
        LSConfig.s_bHosted = true;
        var splash = new SplashScreenForm();
        splash.StartSplashScreenMode();
        splash.Show();
        var bar = new TeldetraAppBar();
        bar.Shown += delegate { splash.Close(); SplashClosed = true; };
        bar.Show();
        return bar;
      });
      Main = F<TeldetraMain>(Bar, "m_fmHub");
      Lodestar = F<LSConfig>(Bar, "m_fmLS");
      Hub.Accept();
    }

    public static T F<T>(object o, string name)
    {
      return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    }

    public void Dispose()
    {
      Ui.Run(() =>
      {
        typeof(TeldetraMain).GetField("m_bAskingForHub", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main, true);
        foreach (string p in new[] { "m_Manager", "m_Monitor", "m_LsPort", "m_AlPort" }) F<CommandQueue>(Main, p).Disconnect();
        Main.Dispose(); Lodestar.Dispose(); Bar.Dispose();
        return 0;
      });
      // Handlers of the disposed windows come off the shared singletons and static events.
      foreach (Type t in typeof(TeldetraMain).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
          Strip(f, null);
      foreach (FieldInfo f in typeof(Cfg).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
        Strip(f, Cfg.GetConfig());
      Hub.Dispose(); Monitor.Dispose(); Ls.Dispose();
    }

    static void Strip(FieldInfo f, object o)
    {
      var d = typeof(Delegate).IsAssignableFrom(f.FieldType) ? (Delegate)f.GetValue(o) : null;
      if (d == null) return;
      foreach (Delegate x in d.GetInvocationList())
        if (x.Target is Control && ((Control)x.Target).IsDisposed) d = Delegate.Remove(d, x);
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

    /// <summary>Runs a menu job on the UI thread, each modal window it opens answered in turn by a step.</summary>
    void Job(object form, string item, params Action<Form>[] steps)
    {
      Exception failed = null;
      Ui.Run(() =>
      {
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        int i = 0;
        var t = new System.Windows.Forms.Timer { Interval = 50 };
        t.Tick += (s, e) =>
        {
          Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !seen.Contains(x));
          if (f == null) return;
          seen.Add(f);
          if (++i == steps.Length) t.Stop();
          try { steps[i - 1](f); } catch (Exception ex) { failed = ex; f.Close(); }
        };
        if (steps.Length > 0) t.Start();
        F<ToolStripItem>(form, item).PerformClick();
        t.Stop();
        return 0;
      });
      if (failed != null) throw failed;
    }

    static Action<Form> Ok(params string[] fields)
    {
      return f =>
      {
        for (int i = 0; i < fields.Length; i += 2) Ctl<Control>(f, fields[i]).Text = fields[i + 1];
        f.DialogResult = DialogResult.OK;
      };
    }

    /// <summary>The next management command; the reply lets the queue send the one after it.</summary>
    string Next(string reply = "<HubMonitoring Status=\"ON\"/>")
    {
      string s = H.Hub.ReadText(5000);
      H.Hub.Send(reply);
      return s;
    }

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
      Ui.Wait(() => Cfg.GetConfig().m_FileList != null && Cfg.GetConfig().m_FileList.Contains("hub2") && F<List<ToolStripItem>>(H.Bar, "m_tsBtnPorts").Count == 2);
    }

    [Fact]
    public void StartBuildsTheBarTheHubWindowAndTheHostedLodestarWindow()
    {
      Ui.Wait(() => H.SplashClosed && H.Bar.Visible && H.Main.Visible && !H.Lodestar.Visible && H.Main.Tag == H.Bar);
      // Hosted, the Lodestar window takes neither the log nor a link of its own.
      Assert.Same(H.Main, GenericPage.s_Report);
      Assert.Same(LodestarPort.GetPort(), GenericPage.s_Port);
      Ui.Wait(() => F<ToolStripMenuItem>(H.Main, "managementToolStripMenuItem").Checked);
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
  }
}
