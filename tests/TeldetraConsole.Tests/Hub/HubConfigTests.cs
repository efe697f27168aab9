using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using HubConfig;
using Ixmebex.HubHelper;
using PageInterfaces;
using Xunit;
using Cfg = FeedPages.HubConfigMain;

namespace TeldetraConsole.Tests.Hub
{
  /// <summary>
  /// Tests in the "Hub" collection run one at a time, since they share the HubConfigMain singleton
  /// and the HubReport statics.
  /// </summary>
  [Collection("Hub")]
  public class HubConfigTests
  {
    readonly Recorder m_Log = Recorder.Install();
    /// <summary>
    /// The config is shared across tests, so a test that relies on ports first loads a whole hub of
    /// its own.
    /// </summary>
    readonly Cfg m_Cfg = Cfg.GetConfig();
    readonly List<string> m_Events = new List<string>();

    Cfg.UpdatePortHandler On(string k) { return p => m_Events.Add(k + " " + p.Name); }
    GenericPage.PropertyChangedHandler Fired(string k) { return () => m_Events.Add(k); }

    /// <summary>Runs body with every HubConfigMain event recorded into m_Events.</summary>
    void Record(System.Action body)
    {
      // The handlers are held in locals so that exactly these instances can be removed in finally;
      // left subscribed, they would add to the m_Events of tests that have already finished.
      Cfg.UpdatePortHandler mon = On("monitor"), ls = On("lodestar"), al = On("alarm"), view = On("viewer");
      GenericPage.PropertyChangedHandler ports = Fired("ports"), serial = Fired("serial"), files = Fired("files");
      // "-" stands for a null port or pipe, so the expected list shows which half of the update
      // was filled.
      Cfg.UpdateConfigDelegate upd = (pc, pp) => m_Events.Add("config " + (pc == null ? "-" : pc.Name) + " " + (pp == null ? "-" : pp.Name));
      Cfg.UpdatePipeStatus pst = pp => m_Events.Add("pipestatus " + pp.Name);
      m_Cfg.SubscribeToMonitor(mon); m_Cfg.SubscribeToLodestar(ls); m_Cfg.SubscribeToAlarmPort(al); m_Cfg.SubscribeToViewer(view);
      m_Cfg.SubscribeToPortList(ports); m_Cfg.SubscribeToSerialList(serial); m_Cfg.SubscribeToFileList(files);
      m_Cfg.SubscribeConfigDelegate(upd); m_Cfg.SubscribePipeStatus(pst);
      try { body(); }
      finally
      {
        m_Cfg.UnsubscribeToMonitor(mon); m_Cfg.UnsubscribeToLodestar(ls); m_Cfg.UnsubscribeToAlarmPort(al); m_Cfg.UnsubscribeToViewer(view);
        m_Cfg.UnsubscribeToPortList(ports); m_Cfg.UnsubscribeToSerialList(serial); m_Cfg.UnsubscribeToFileList(files);
        m_Cfg.UnsubscribeConfigDelegate(upd); m_Cfg.UnsubscribePipeStatus(pst);
      }
    }

    [Fact]
    public void FullConfigFillsHubPortsAndPipesAndAnnouncesTheHubPorts()
    {
      var gyro = new SerialPortConfig { Name = "Gyro", BaudRate = "38400" };
      NetServer view = HubXml.Server("_Mon07");
      var ports = new PortConfig[] { gyro, HubXml.Server("_HubMonitor"), HubXml.Server("_LsCommands"), HubXml.Server("_LsAlarms"),
        view, new NetClient { Name = "Feed" } };
      var pipe = new PipeConfig { Name = "toView", InPort = gyro.Uid, OutPort = view.Uid, Filter = new TelegramUid(1, 0x20) };

      Record(() => m_Cfg.ProcessXml(HubXml.Hub(ports, pipe)));

      // The four special ports are announced by their names, in this order, before the port list
      // and one config update that names neither port nor pipe.
      Assert.Equal(new[] { "monitor _HubMonitor", "lodestar _LsCommands", "alarm _LsAlarms", "viewer _Mon07", "ports", "config - -" }, m_Events);
      // The file name and log values come from the document HubXml.Hub builds, not from the ports
      // passed in.
      Assert.Equal("hub1.xml", m_Cfg.m_sCfgFile);
      Assert.Equal(new[] { @"C:\Logs", "50", "15" }, new[] { m_Cfg.GetLogPath(), m_Cfg.GetLogSize(), m_Cfg.GetLogPeriod() });
      Assert.Equal(ports.Select(p => p.Uid), m_Cfg.m_PortList.Select(p => p.Uid));
      Assert.Equal("38400", ((SerialPortConfig)m_Cfg.FindPortFromName("Gyro")).BaudRate);
      Assert.Equal(view.SocketId, ((NetServer)m_Cfg.FindPortFromId(view.Uid)).SocketId);
      Assert.Equal(2, m_Cfg.GetNumPorts());
      // _Mon07 is present, so the viewer count must reach at least its number.
      Assert.True(m_Cfg.m_nViewerCount >= 7);
      // The next new-port id has to lie above every uid already in use.
      Assert.True(m_Cfg.m_nNewPort > ports.Max(p => p.Uid));
      FeedPages.PipeDrawer pd = m_Cfg.m_PipeList.Single();
      // A TelegramUid prints as two hex digits for the lever arm, then two for the message: (1,
      // 0x20) gives "0120".
      Assert.Equal(new object[] { pipe.m_Uid, "toView", gyro.Uid, view.Uid, "0120" },
        new object[] { pd.m_Uid, pd.Name, pd.InPort, pd.OutPort, pd.Filter.ToString() });
    }

    // <PortConfiguration> updates the known port objects in place, subclass fields included.
    [Fact]
    public void PortConfigurationUpdatesSerialAndNetworkFields()
    {
      var ser = new SerialPortConfig { Name = "Gyro" };
      NetServer srv = HubXml.Server("Out");
      var cli = new NetClient { Name = "In" };
      m_Cfg.ProcessXml(HubXml.Hub(new PortConfig[] { ser, srv, cli }));
      // This snapshot is compared after the update to show the entries are changed in place, not
      // replaced.
      var before = m_Cfg.m_PortList.ToList();

      ser.BaudRate = "115200"; ser.Parity = "Even";
      srv.SocketId = 5002; srv.IpAddress = IPAddress.Parse("127.0.0.2"); srv.MaxConnections = 3;
      // The client is renamed as well; it is still updated and reported as "In2", so the update
      // finds ports by uid, not by name.
      cli.SocketId = 6001; cli.Udp = true; cli.Name = "In2";
      Record(() => m_Cfg.ProcessXml(HubXml.Build("PortConfiguration", ser, srv, cli)));

      Assert.Equal(before, m_Cfg.m_PortList);
      var s = (SerialPortConfig)before[0]; var n = (NetServer)before[1]; var c = (NetClient)before[2];
      Assert.Equal(new[] { "115200", "Even" }, new[] { s.BaudRate, s.Parity });
      Assert.Equal(new object[] { 5002u, "127.0.0.2", (ushort)3 }, new object[] { n.SocketId, n.IpAddress.ToString(), n.MaxConnections });
      Assert.Equal(new object[] { 6001u, true, "In2" }, new object[] { c.SocketId, c.Udp, c.Name });
      Assert.Equal(new[] { "config Gyro -", "config Out -", "config In2 -" }, m_Events);
    }

    [Fact]
    public void PipeRepliesAddUpdateAndDeletePipes()
    {
      var a = new SerialPortConfig(); var b = new SerialPortConfig(); var c = new SerialPortConfig();
      var pipe = new PipeConfig { Name = "p", InPort = a.Uid, OutPort = b.Uid, bEnabled = true };
      m_Cfg.ProcessXml(HubXml.Hub(new PortConfig[] { a, b, c }, pipe));
      FeedPages.PipeDrawer held = m_Cfg.FindPipeFromId(pipe.m_Uid);
      var added = new PipeConfig { Name = "q", InPort = b.Uid, OutPort = c.Uid, Filter = new TelegramUid(0, 5) };

      pipe.OutPort = c.Uid; pipe.bEnabled = false;
      int[] offsets = null;
      Record(() =>
      {
        m_Cfg.ProcessXml(HubXml.Build("PipeConfiguration", pipe));
        m_Cfg.ProcessXml(HubXml.Build("PipeConfiguration", added));
        // The offsets are read before the delete, while p (now a to c) and q (b to c) both exist.
        offsets = new[] { held.m_Offset, m_Cfg.FindPipeFromId(added.m_Uid).m_Offset };
        var del = HubXml.Build("DeletePipe"); del.SetAttribute("UID", pipe.m_Uid.ToString());
        m_Cfg.ProcessXml(del);
      });

      Assert.Equal(new object[] { c.Uid, false }, new object[] { held.OutPort, held.bEnabled });
      // Neither the updated pipe nor a new one alone between its ports is drawn offset.
      Assert.Equal(new[] { 0, 0 }, offsets);
      // Each pipe reply raises a config update and then a pipe status; the delete raises only a
      // config update with neither set.
      Assert.Equal(new[] { "config - p", "pipestatus p", "config - q", "pipestatus q", "config - -" }, m_Events);
      Assert.Equal(new[] { "q" }, m_Cfg.m_PipeList.Select(p => p.Name));
      // TelegramUid(0, 5) prints as "0005".
      Assert.Equal("0005", m_Cfg.m_PipeList[0].Filter.ToString());
    }

    [Fact]
    public void ListsLogSettingsAndErrorsReachTheirState()
    {
      Record(() =>
      {
        // "D:\\L" is a single backslash in the XML.
        foreach (string x in new[] { "<SerialList Com=\"COM1,COM4\"/>", "<FileList Names=\"hub1,test\"/>",
          "<LogSettings BaseLogPath=\"D:\\L\" MaxLogSize=\"70\" LogPeriod=\"5\"/>", "<ErrorString Error=\"Port 9 unknown\"/>" })
        {
          var d = new XmlDocument(); d.LoadXml(x); m_Cfg.ProcessXml(d.DocumentElement);
        }
      });
      // Log settings and the error string raise no list event; the error reaches only the log.
      Assert.Equal(new[] { "serial", "files" }, m_Events);
      Assert.Equal(new[] { "COM1", "COM4" }, m_Cfg.m_SerialList);
      Assert.Equal(new[] { "hub1", "test" }, m_Cfg.m_FileList);
      Assert.Equal(new[] { @"D:\L", "70", "5" }, new[] { m_Cfg.GetLogPath(), m_Cfg.GetLogSize(), m_Cfg.GetLogPeriod() });
      Assert.True(m_Log.Has("Port 9 unknown"));
    }

    [Fact]
    public void PortConfigurationForAnUnknownPortIsIgnored()
    {
      var known = new SerialPortConfig { Name = "Known" };
      m_Cfg.ProcessXml(HubXml.Hub(new PortConfig[] { known }));
      var stranger = new SerialPortConfig { Name = "Stranger" };
      // The stranger has a uid of its own that the hub does not hold.
      Record(() => m_Cfg.ProcessXml(HubXml.Build("PortConfiguration", stranger)));
      Assert.Empty(m_Events);
      Assert.Equal(new[] { "Known" }, m_Cfg.m_PortList.Select(p => p.Name));
    }

    // What SetConfig writes, the XML constructors read back.
    [Fact]
    public void PortAndPipeConfigRoundTripThroughXml()
    {
      // Every field gets its own value, so a field that is dropped or swapped on the way back
      // fails the comparison.
      var ser = new SerialPortConfig { Name = "S", PortId = "COM3", BaudRate = "19200", DataBits = "7", StopBits = "2", Parity = "Odd",
        BreakDuration = "40", LogSuffix = "gy", m_nLogFlags = 3, m_nLogPeriod = 9, m_bEnabled = true, m_nAlarmTriggerTx = 4 };
      ser.SetFormat(HubComms.StreamFormat.LsStuff);
      NetServer srv = HubXml.Server("N"); srv.SocketId = 4555; srv.MaxConnections = 2; srv.Udp = true;
      srv.SetFormat(HubComms.StreamFormat.A5);
      var cli = new NetClient { Name = "C", bRetry = true };
      var pipe = new PipeConfig { Name = "P", InPort = 3, OutPort = 4, Filter = new TelegramUid(0x81, 0x31), bEnabled = true };

      XmlElement ports = HubXml.Build("Ports", ser, srv, cli);
      var s = new SerialPortConfig((XmlElement)ports.ChildNodes[0]);
      var n = new NetServer((XmlElement)ports.ChildNodes[1]);
      var c = new NetClient((XmlElement)ports.ChildNodes[2]);
      var p = new PipeConfig((XmlElement)HubXml.Build("Routing", pipe).FirstChild);

      Assert.Equal(new object[] { ser.Uid, "S", "COM3", "19200", "7", "2", "Odd", "40", "gy", 3, true, (ushort)9, true, 4, HubComms.StreamFormat.LsStuff },
        new object[] { s.Uid, s.Name, s.PortId, s.BaudRate, s.DataBits, s.StopBits, s.Parity, s.BreakDuration, s.LogSuffix, s.m_nLogFlags,
          s.Logging, s.m_nLogPeriod, s.m_bEnabled, s.m_nAlarmTriggerTx, s.GetFormat() });
      Assert.Equal(new object[] { srv.Uid, "127.0.0.1", 4555u, (ushort)2, true, HubComms.StreamFormat.A5 },
        new object[] { n.Uid, n.IpAddress.ToString(), n.SocketId, n.MaxConnections, n.Udp, n.GetFormat() });
      Assert.Equal(new object[] { cli.Uid, "C", cli.SocketId, true }, new object[] { c.Uid, c.Name, c.SocketId, c.bRetry });
      Assert.Equal(new object[] { pipe.m_Uid, "P", (ushort)3, (ushort)4, pipe.Filter, true },
        new object[] { p.m_Uid, p.Name, p.InPort, p.OutPort, p.Filter, p.bEnabled });
    }
  }
}
