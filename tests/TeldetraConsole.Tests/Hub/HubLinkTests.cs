using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using FeedPages;
using HubComms;
using HubConfig;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using TeldetraConsole.Tests.ConsoleWindows;
using Xunit;
using ZalviZo;
using Cfg = FeedPages.HubConfigMain;

namespace TeldetraConsole.Tests.Hub
{
  [Collection("Hub")]
  public class HubLinkTests
  {
    readonly Recorder m_Log = Recorder.Install();

    static void WithManagementPort(Action<TestHub, ManagementPort> body)
    {
      using (var hub = new TestHub())
      {
        var cfg = new ManagementPortCfg();
        cfg.SetIpAddress(IPAddress.Loopback);
        cfg.SetSocketId((uint)hub.Port);
        var mp = new ManagementPort(cfg);
        try { hub.Accept(); body(hub, mp); }
        finally { mp.Disconnect(); }
      }
    }

    // One command at a time, each in an A5 frame; a reply releases the next at once, and nothing is sent twice.
    [Fact]
    public void CommandsGoOutAsA5FramesEachReplyReleasingTheNext()
    {
      WithManagementPort((hub, mp) =>
      {
        mp.NewPort(new NewPortCmdParams { m_sName = "_Mon3", m_sFormat = "A5", m_sType = "Server" }, null);
        mp.DeletePort(4, null);
        mp.NewPipe(new NewPipeCmdParams { m_sName = "p1", m_nInPort = 3, m_nOutPort = 5, m_Tag = "0120" }, null);
        var pipe = new PipeCfg(6) { InPort = 3, sFilter = "0005" };
        mp.ConfigPipe(pipe, null);
        mp.ConfigPort(new SerialCfg(2) { Baud = "9600", Parity = "None" }, null);
        mp.SendLogging(new LogCfgParams { sLogPath = @"C:\Logs", sLogSize = "50", sLogPeriod = "10" }, null);
        mp.DeletePipe(6, null);
        mp.GetConfig(null);
        mp.GetFileList(null);
        mp.LoadConfig("hub2");
        mp.FlushLogs();

        byte[] f = hub.ReadFrame(5000);
        Assert.Equal("NWPT:NM_Mon3,FMA5,TPServer\r\n", System.Text.Encoding.ASCII.GetString(f, 11, f.Length - 13));
        Assert.Equal(new byte[] { 0xA5, 0x00, 0xFE, (byte)f.Length, 0, 0, 0, 0, 0, 0, 0 }, f.Take(11));
        Assert.Equal(HelperFunctions.CalculateChecksum(f.Take(f.Length - 2).ToList()), f[f.Length - 2]);
        Assert.Equal(0x5A, f[f.Length - 1]);
        Assert.Null(hub.ReadFrame(1000));   // waits for the hub's reply

        foreach (string next in new[] { "DLPT:ID4\r\n", "NWPP:NMp1,IN3,OT5,FL0120\r\n", "CFPP:ID 6,IN 3,FL 0005,\r\n",
          "CFPT:ID 2,BD 9600,PR None,\r\n", "CFLG:DR C:\\Logs,SZ 50,PD 10,\r\n", "DLPP:ID6\r\n", "gtcf:\r\n", "LSFL:\r\n",
          "LDCF:FLhub2\r\n", "LGFL:\r\n" })
        {
          hub.Send("<HubMonitoring Status=\"ON\"/>");
          Assert.Equal(next, hub.ReadText(2000));
        }
        hub.Send("<HubMonitoring Status=\"ON\"/>");
        Assert.Null(hub.ReadFrame(1000));
      });
    }

    // The hub's reply reaches HubConfigMain first, then the handler the caller passed in.
    [Fact]
    public void ReplyReachesTheCallersHandlerAfterTheConfig()
    {
      WithManagementPort((hub, mp) =>
      {
        var pipe = new PipeConfig { Name = "view", InPort = 3, OutPort = 5, Filter = new TelegramUid(1, 0x20), bEnabled = true };
        var done = new ManualResetEventSlim();
        TeldetraHub_Command sender = null; object resp = null; PipeConfig known = null;
        mp.NewPipe(new NewPipeCmdParams { m_sName = "view", m_nInPort = 3, m_nOutPort = 5, m_Tag = "0120" }, (s, o) =>
        {
          sender = s; resp = o; known = Cfg.GetConfig().FindPipeFromName("view"); done.Set();
        });
        Assert.Equal("NWPP:NMview,IN3,OT5,FL0120\r\n", hub.ReadText(5000));
        hub.Send(HubXml.Build("PipeConfiguration", pipe).OuterXml + "\r\n");
        Assert.True(done.Wait(3000));
        Assert.Equal(TeldetraHub_Command.CommandMnemonics.NewPipe, sender.CmdId);
        Assert.Equal("PipeConfiguration", ((System.Xml.XmlDocument)resp).DocumentElement.Name);
        Assert.Equal(pipe.m_Uid, known.m_Uid);
      });
    }

    // A reply that is not XML still releases the queue, and the link goes on working.
    [Fact]
    public void MalformedReplyStillReleasesTheQueue()
    {
      WithManagementPort((hub, mp) =>
      {
        bool called = false;
        mp.DeletePort(4, (s, o) => called = true);
        mp.GetSerialList(null);
        Assert.Equal("DLPT:ID4\r\n", hub.ReadText(5000));
        hub.Send(">DLPT:ID4 <not xml");
        Assert.Equal("LSSR:\r\n", hub.ReadText(2000));
        hub.Send("<SerialList Com=\"COM9\"/>");
        for (int i = 0; i < 100 && !(Cfg.GetConfig().m_SerialList ?? new List<string>()).Contains("COM9"); i++) Thread.Sleep(20);
        Assert.Equal(new[] { "COM9" }, Cfg.GetConfig().m_SerialList);
        Assert.False(called);
      });
    }

    // A link opened again after the hub dropped it lets go of the dropped socket: that socket's retry
    // neither reports into the new link nor opens a socket of its own.
    [Fact]
    public void ReopenedLinkLetsGoOfTheDroppedSocket()
    {
      WithManagementPort((hub, mp) =>
      {
        object dropped = ConsoleHost.F<object>(ConsoleHost.F<object>(mp, "m_Connection"), "m_Port");
        hub.Drop();
        for (int i = 0; i < 250 && mp.GetStatus() != ConnectionStatus.ConnectFailed; i++) Thread.Sleep(20);
        mp.Connect();
        hub.Accept();
        for (int i = 0; i < 250 && mp.GetStatus() != ConnectionStatus.Connected; i++) Thread.Sleep(20);
        var seen = new List<ConnectionStatus>();
        mp.SubscribeToConnection(c => seen.Add(c));
        dropped.GetType().GetMethod("m_tmRetry_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dropped, new object[] { null, null });
        Thread.Sleep(300);
        Assert.Empty(seen);
        Assert.Equal(ConnectionStatus.Connected, mp.GetStatus());
      });
    }

    // The Lodestar link as the System page's Full Reset uses it: sys rst, then the link closes before
    // any reply. On the next link that command is not sent again, and the next one goes out at once.
    [Fact]
    public void CommandInFlightOnAClosedLodestarLinkIsNotSentOnTheNext()
    {
      using (var hub = new TestHub())
      {
        LodestarPort port = LodestarPort.NewPort(new LodestarPortCfg(IPAddress.Loopback, (uint)hub.Port));
        try
        {
          port.Connect();
          hub.Accept();
          for (int i = 0; i < 250 && port.GetStatus() != ConnectionStatus.Connected; i++) Thread.Sleep(20);
          port.SendCmd("sys rst");
          port.CloseWhenEmpty();
          for (int i = 0; i < 250 && port.GetStatus() == ConnectionStatus.Connected; i++) Thread.Sleep(20);
          port.Connect();
          hub.Accept();
          port.SendCmd("sys type");
          Assert.Equal("sys type\r\n", hub.ReadText(2000));
        }
        finally { port.Disconnect(); }
      }
    }

    // Full Reset and Shutdown: the command queued before CloseWhenEmpty reaches the hub before the
    // link closes, on every try.
    [Fact]
    public void CommandQueuedBeforeCloseWhenEmptyArrivesBeforeTheClose()
    {
      using (var hub = new TestHub())
      {
        LodestarPort port = LodestarPort.NewPort(new LodestarPortCfg(IPAddress.Loopback, (uint)hub.Port));
        try
        {
          for (int n = 0; n < 10; n++)
          {
            port.Connect();
            hub.Accept();
            for (int i = 0; i < 250 && port.GetStatus() != ConnectionStatus.Connected; i++) Thread.Sleep(20);
            port.SendCmd("sys shutdown 1");
            port.CloseWhenEmpty();
            Assert.Equal("sys shutdown 1\r\n", hub.ReadText(2000));
            for (int i = 0; i < 250 && port.GetStatus() == ConnectionStatus.Connected; i++) Thread.Sleep(20);
            Thread.Sleep(100);  // the close runs on after the status is set
          }
          Assert.False(m_Log.Has("OnCompleteWrite"));
        }
        finally { port.Disconnect(); }
      }
    }

    // The hub monitor link turns a status report into port status.
    [Fact]
    public void HubMonitorTurnsStatusReportIntoPortStatus()
    {
      using (var hub = new TestHub())
      {
        var mp = new MonitorPort(new MonitorPortCfg("127.0.0.1", (uint)hub.Port), true);
        var got = new ManualResetEventSlim();
        HubPortReport seen = null;
        Cfg.UpdatePortStatus h = ps => { if (ps.m_Id == 42) { seen = ps; got.Set(); } };
        Cfg.GetConfig().SubscribePortStatus(h);
        try
        {
          mp.Connect();
          hub.Accept();
          var port = new HubPortReport { m_Id = 42, m_nConnectionStatus = 2, m_rx = 10, m_tx = 3 };
          port.RxTelegram(0, new TelegramUid(1, 0x20));
          var report = new List<byte> { (byte)HubReportMsg.Stats, 1, 0 };
          report.AddRange(port.GetStats(1));
          report.AddRange(new byte[] { 1, 0, 7, 0, 5, 0 });   // one pipe: id 7, tx 5
          hub.Send(report.ToArray());

          Assert.True(got.Wait(5000));
          Assert.Equal(HubPortReport.sc_GreenLight, seen.GetConnImageIndex());
          Assert.Equal(new[] { new TelegramUid(1, 0x20) }, seen.m_lsTags);
          Assert.Same(seen, HubReport.s_Report.FindPort(42));
          Assert.Equal(new[] { "7 5" }, HubReport.s_Report.m_lsPipes.Select(p => p.m_Id + " " + p.m_tx));
        }
        finally
        {
          Cfg.GetConfig().UnsubscribePortStatus(h);
          mp.Disconnect();
        }
      }
    }
  }
}
