using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using HubComms;
using HubConfig;
using Ixmebex.HubHelper;
using PageInterfaces;
using Xunit;

namespace TeldetraConsole.Tests.Hub
{
  // HubConfigMain, HubReport.s_Report and GenericPage.s_Report are shared: these tests run alone.
  [CollectionDefinition("Hub", DisableParallelization = true)]
  public class HubCollection { }

  public class Recorder : IErrorReport
  {
    readonly List<string> m_Msgs = new List<string>();
    public void LogMsg(string s) { lock (m_Msgs) m_Msgs.Add(s); }
    public void Report(byte[] b) { }
    public void SendAlarm(Telegram tg) { }
    public bool Has(string s) { lock (m_Msgs) return m_Msgs.Any(m => m.Contains(s)); }

    public static Recorder Install()
    {
      var r = new Recorder();
      GenericPage.s_Report = FileWriter.s_ErrorLogging = r;
      return r;
    }
  }

  /// <summary>The hub end of one link: accepts the console and reads/writes A5 frames.</summary>
  public class TestHub : IDisposable
  {
    readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    TcpClient m_Client;
    readonly List<byte> m_Buf = new List<byte>();
    public readonly int Port;
    /// <summary>Bytes that came outside frames (the Lodestar link's escape and command-mode bytes).</summary>
    public readonly List<byte> Loose = new List<byte>();

    public TestHub() { m_Listener.Start(); Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port; }

    public void Accept()
    {
      var sw = Stopwatch.StartNew();
      while (!m_Listener.Pending()) { Assert.True(sw.ElapsedMilliseconds < 5000, "console did not connect"); Thread.Sleep(10); }
      m_Client = m_Listener.AcceptTcpClient();
    }

    /// <summary>The next whole frame, or null when none comes within ms.</summary>
    public byte[] ReadFrame(int ms)
    {
      var sw = Stopwatch.StartNew();
      NetworkStream s = m_Client.GetStream();
      while (true)
      {
        while (m_Buf.Count > 0 && m_Buf[0] != 0xA5) { Loose.Add(m_Buf[0]); m_Buf.RemoveAt(0); }
        if (m_Buf.Count >= 5 && m_Buf.Count >= (m_Buf[3] | m_Buf[4] << 8)) break;
        if (s.DataAvailable) { var b = new byte[4096]; m_Buf.AddRange(b.Take(s.Read(b, 0, b.Length))); }
        else if (sw.ElapsedMilliseconds > ms) return null;
        else Thread.Sleep(10);
      }
      int len = m_Buf[3] | m_Buf[4] << 8;
      byte[] f = m_Buf.Take(len).ToArray();
      m_Buf.RemoveRange(0, len);
      return f;
    }

    public string ReadText(int ms)
    {
      byte[] f = ReadFrame(ms);
      return f == null ? null : Encoding.ASCII.GetString(f, 11, f.Length - 13);
    }

    public void Send(byte[] payload, byte msg = 0xFE)
    {
      var f = new List<byte> { 0xA5, 0x00, msg };
      f.AddRange(HelperFunctions.ConvertToBytes((short)(payload.Length + 13)));
      f.AddRange(new byte[6]);
      f.AddRange(payload);
      f.Add(HelperFunctions.CalculateChecksum(f));
      f.Add(0x5A);
      m_Client.GetStream().Write(f.ToArray(), 0, f.Count);
    }

    public void Send(string text, byte msg = 0xFE) { Send(Encoding.ASCII.GetBytes(text), msg); }

    /// <summary>The hub drops the console's link and goes on listening.</summary>
    public void Drop() { m_Client.Close(); }

    public void Dispose() { if (m_Client != null) m_Client.Close(); m_Listener.Stop(); }
  }

  public static class HubXml
  {
    /// <summary>A reply as the stand-in hub writes it: root element, then each item's SetConfig.</summary>
    public static XmlElement Build(string root, params XmlHelper[] items)
    {
      var doc = new XmlDocument();
      XmlElement el = doc.CreateElement(root);
      doc.AppendChild(el);
      foreach (XmlHelper i in items) i.SetConfig(doc, el);
      return el;
    }

    /// <summary>A full &lt;TeldetraHub&gt; configuration.</summary>
    public static XmlElement Hub(PortConfig[] ports, params PipeConfig[] pipes)
    {
      XmlElement root = Build("TeldetraHub");
      XmlDocument doc = root.OwnerDocument;
      XmlElement hub = doc.CreateElement("Hub");
      hub.SetAttribute("CfgFileName", "hub1.xml");
      hub.SetAttribute("BaseLogPath", @"C:\Logs");
      hub.SetAttribute("MaxLogSize", "50");
      hub.SetAttribute("LogPeriod", "15");
      root.AppendChild(hub);
      root.AppendChild(doc.ImportNode(Build("Ports", ports), true));
      root.AppendChild(doc.ImportNode(Build("Routing", pipes), true));
      return root;
    }

    public static NetServer Server(string name)
    {
      var s = new NetServer();
      s.Name = name;
      s.IpAddress = IPAddress.Loopback;
      return s;
    }
  }
}
