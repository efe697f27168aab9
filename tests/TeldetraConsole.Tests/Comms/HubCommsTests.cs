/*
 * Exercises the hub communication pieces: a port report encoded and read back through HubReport's
 * static report, a text log written through FileWriter, a TelegramUid saved to XML, and data sent
 * through TCP and UDP streams on loopback. The network tests first find an unused port, open the
 * server before the client connects, and close everything in finally so the port is released even
 * when an assert fails. The Hub collection stops these tests running in parallel with others in
 * that collection, because HubReport.s_Report and FileWriter.s_BaseLogPath are shared static
 * state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using HubComms;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using Xunit;

namespace TeldetraConsole.Tests.Comms
{
  [Collection("Hub")]
  public class HubCommsTests
  {
    [Fact]
    public void HubReport_encodes_then_decodes()
    {
      HubPortReport port = new HubPortReport { m_Id = 3, m_tx = 4 };
      port.SetConnection(ConnectionStatus.Connected);
      port.RxTelegram(10, new TelegramUid(0x01, 0x05));
      // Report: 0, port count, the port's stats, then its pipe count and pipes (id, tx).
      List<byte> report = new List<byte> { 0, 1, 0 };
      report.AddRange(port.GetStats(1));
      report.AddRange(new byte[] { 1, 0, 7, 0, 9, 0 });

      // ProcessReport writes into the static HubReport.s_Report, which the asserts below then
      // read.
      HubReport.GetReport();
      HubReport.ProcessReport(report.ToArray());

      HubPortReport p = HubReport.s_Report.FindPort(3);
      Assert.Equal(ConnectionStatus.Connected, p.GetConnection());
      // The receive count and tag come from the RxTelegram call above and must survive the trip
      // through GetStats' bytes.
      Assert.Equal(10, p.m_rx);
      Assert.Equal(4, p.m_tx);
      Assert.Equal(new TelegramUid(0x01, 0x05), Assert.Single(p.m_lsTags));
      HubPipeReport pipe = Assert.Single(HubReport.s_Report.m_lsPipes);
      Assert.Equal(7, pipe.m_Id);
      Assert.Equal(9, pipe.m_tx);
    }

    [Fact]
    public void FileWriter_writes_a_log_file()
    {
      // A fresh folder under the temp path keeps each run's log apart; finally removes it together
      // with its contents.
      string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
      FileWriter.s_BaseLogPath = dir;
      FileWriter fw = new FileWriter { Suffix = "t", FileType = EFileType.TextData, Logging = true };
      try
      {
        fw.Write(Encoding.ASCII.GetBytes("$HEHDT,1.0,T*00"));
        // The file is read only after Flush, whose result must name this writer's file.
        Assert.Contains(fw.Name, FileWriter.Flush());
        // The record is written followed by Environment.NewLine.
        Assert.Equal("$HEHDT,1.0,T*00" + Environment.NewLine, File.ReadAllText(fw.Name));
      }
      finally
      {
        if (fw.Name != null) File.Delete(fw.Name);
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
      }
    }

    [Fact]
    public void TelegramUid_saves_and_loads_as_hex()
    {
      XmlDocument doc = new XmlDocument();
      XmlElement el = doc.CreateElement("Pipe");
      doc.AppendChild(el);
      TelegramUid uid = new TelegramUid(0x12, 0xAB);
      uid.SetConfig(doc, el);

      // ToString gives the two bytes as four hex digits, so 0x12 and 0xAB become "12AB".
      Assert.Equal("12AB", uid.ToString());
      // Reading the element back must give a TelegramUid equal to the one saved.
      Assert.Equal(uid, new TelegramUid(el));
    }

    static int FreeTcpPort()
    {
      // Binding to port 0 makes the system pick an unused port, and Stop frees it again so the
      // server under test can bind it.
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
    }

    [Fact]
    public void SocketServer_Transmit_reaches_a_connected_client()
    {
      int port = FreeTcpPort();

      SocketServer server = new SocketServer(1, IPAddress.Loopback, port);
      server.Init();
      server.Open();
      try
      {
        using (TcpClient client = new TcpClient())
        {
          client.Connect(IPAddress.Loopback, port);
          // Transmit returns false until the accepted client is listed. Two sends in a row must
          // each go out of their own buffer segment (they may leave in either order).
          Assert.True(SpinWait.SpinUntil(() => server.Transmit(Encoding.ASCII.GetBytes("first ")), 5000));
          Assert.True(server.Transmit(Encoding.ASCII.GetBytes("second")));

          NetworkStream s = client.GetStream();
          s.ReadTimeout = 5000;
          // Twelve bytes is the length of "first " plus "second"; the loop keeps reading because
          // one Read can return fewer bytes than asked.
          byte[] buf = new byte[12];
          for (int n = 0; n < buf.Length; )
          {
            int r = s.Read(buf, n, buf.Length - n);
            // A zero-byte read means the server closed the connection before both sends arrived.
            Assert.True(r > 0);
            n += r;
          }
          string got = Encoding.ASCII.GetString(buf);
          Assert.True(got == "first second" || got == "secondfirst ", got);
        }
      }
      finally
      {
        server.Close();
      }
    }

    // A server port whose listener throws on a client's data drops that client, which sees the
    // connection closed.
    [Fact]
    public void Server_port_drops_a_client_it_can_no_longer_read()
    {
      int port = FreeTcpPort();
      ServerStream server = new ServerStream(new HubConfig.NetServer { IpAddress = IPAddress.Loopback, SocketId = (uint)port });
      // Every data block handed to this listener throws, whatever it contains.
      server.AddListener((ref byte[] d) => { throw new InvalidDataException(); });
      server.Open();
      try
      {
        using (TcpClient client = new TcpClient())
        {
          client.Connect(IPAddress.Loopback, port);
          NetworkStream s = client.GetStream();
          s.ReadTimeout = 5000;
          s.Write(new byte[] { 0x24 }, 0, 1);
          // Read returning 0 shows the server closed the connection, and the 5 second ReadTimeout
          // makes a hang fail instead of blocking.
          Assert.Equal(0, s.Read(new byte[1], 0, 1));
        }
      }
      finally
      {
        server.Close();
      }
    }

    // A hub port pair whose saved config sets Udp: what the client port writes reaches the server port.
    [Fact]
    public void Udp_client_port_writes_reach_a_udp_server_port()
    {
      int port;
      // The probe's port is noted and the probe disposed before the server binds that port.
      using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))) port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
      ServerStream server = new ServerStream(new HubConfig.NetServer { IpAddress = IPAddress.Loopback, SocketId = (uint)port, Udp = true });
      ClientStream client = new ClientStream(new HubConfig.NetClient { IpAddress = IPAddress.Loopback, SocketId = (uint)port, Udp = true });
      BlockingCollection<string> got = new BlockingCollection<string>();
      // The listener may run on another thread, so data is passed through a BlockingCollection
      // that TryTake waits on for up to 5 seconds.
      server.AddListener((ref byte[] d) => { got.Add(Encoding.ASCII.GetString(d)); return true; });
      server.Open();
      client.Open();
      try
      {
        client.Write(Encoding.ASCII.GetBytes("$HEHDT,1.0,T*00\r\n"));
        string s;
        Assert.True(got.TryTake(out s, 5000));
        Assert.Equal("$HEHDT,1.0,T*00\r\n", s);
        // Over UDP the client still reports Connected once it has written.
        Assert.Equal(ConnectionStatus.Connected, client.m_Connected);
      }
      finally
      {
        client.Close();
        server.Close();
      }
    }
  }
}
