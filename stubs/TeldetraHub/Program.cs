// Stand-in for the TeldetraHub server and the Lodestar instrument behind it, which cannot be had
// here: a console program that serves the console's management, monitor, Lodestar and alarm
// links on 127.0.0.1 with the project's own parser (010), framing and streams (011) and hub
// configuration classes (012). Start: mono TeldetraHub.exe [settings file]. Each line typed on
// standard input goes out on the alarm port as an alarm sentence.
using System;
using System.IO;
using System.Text;
using System.Xml;
using HubComms;
using Ixmebex.HubHelper;

namespace TeldetraHub
{
    /// <summary>
    /// Stands in for the hub's own settings: where it listens and where it keeps its files.
    /// </summary>
    public class HubSettings
    {
        public string m_sAddress = "127.0.0.1";
        public uint m_nManagement = 4001;
        public uint m_nMonitor = 4002;
        public uint m_nLodestar = 4003;
        public uint m_nAlarms = 4004;
        public string m_sLodestarSerial = "COM1";
        public string m_sInstrumentFile;
        public string m_sConfigFolder;
        public string m_sLogFolder;
        public string m_sSdFolder;
        public bool m_bVerbose;

        public static HubSettings Load(string sFile)
        {
            HubSettings s = new HubSettings();
            XmlElement el = null;
            if (File.Exists(sFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(sFile);
                el = doc.DocumentElement;
            }
            string sDir = Path.GetDirectoryName(Path.GetFullPath(sFile));
            s.m_sAddress = Get(el, "Address", s.m_sAddress);
            s.m_nManagement = Convert.ToUInt32(Get(el, "ManagementPort", "4001"));
            s.m_nMonitor = Convert.ToUInt32(Get(el, "MonitorPort", "4002"));
            s.m_nLodestar = Convert.ToUInt32(Get(el, "LodestarPort", "4003"));
            s.m_nAlarms = Convert.ToUInt32(Get(el, "AlarmPort", "4004"));
            s.m_sLodestarSerial = Get(el, "LodestarSerial", s.m_sLodestarSerial);
            s.m_sInstrumentFile = Path.Combine(sDir, Get(el, "InstrumentFile", "Lodestar.txt"));
            s.m_sConfigFolder = Path.Combine(sDir, Get(el, "ConfigFolder", "HubConfigs"));
            s.m_sLogFolder = Path.Combine(sDir, Get(el, "LogFolder", "Logs"));
            s.m_sSdFolder = Path.Combine(sDir, Get(el, "SdFolder", "LodestarSD"));
            s.m_bVerbose = Convert.ToBoolean(Get(el, "Verbose", "False"));
            return s;
        }

        static string Get(XmlElement el, string sName, string sDefault)
        {
            return el == null ? sDefault : Ixmebex.Helpers.XMLHelper.LoadElement(el, sName, sDefault, false);
        }
    }

    /// <summary>
    /// Stands in for the hub's log window: the library's messages (only with Verbose) and the
    /// stand-in's own lines go to standard output; the hub's quiet-link alarms go to the alarm port.
    /// </summary>
    public class ConsoleReport : IErrorReport
    {
        public bool m_bVerbose;
        public HubManager m_Hub;

        public void LogMsg(string sMsg)
        {
            if (m_bVerbose)
                Program.Log(sMsg);
        }

        public void Report(byte[] bMsg)
        {
            LogMsg(Encoding.ASCII.GetString(bMsg));
        }

        public void SendAlarm(Telegram tg)
        {
            if (m_Hub != null)
                m_Hub.SendOn(HubManager.sc_LsAlarms, tg);
        }
    }

    public static class Program
    {
        static readonly object s_LogLock = new object();

        public static void Log(string sMsg)
        {
            lock (s_LogLock)
                Console.WriteLine("{0:HH:mm:ss.fff} {1}", DateTime.Now, sMsg);
        }

        public static int Main(string[] args)
        {
            string sSettings = args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TeldetraHub.settings");
            HubSettings settings = HubSettings.Load(sSettings);
            ConsoleReport report = new ConsoleReport() { m_bVerbose = settings.m_bVerbose };
            FileWriter.s_ErrorLogging = report;

            HubManager hub = new HubManager(settings);
            report.m_Hub = hub;
            hub.Start();
            Log(string.Format("TeldetraHub stand-in on {0}: management {1}, monitor {2}, Lodestar {3}, alarms {4}. Type a line to raise an alarm.",
                settings.m_sAddress, settings.m_nManagement, settings.m_nMonitor, settings.m_nLodestar, settings.m_nAlarms));

            string sLine;
            while ((sLine = Console.ReadLine()) != null)
            {
                if (sLine.Trim().Length > 0)
                    hub.m_Alarms.Raise(sLine);
            }
            // Without standard input the stand-in runs until EXIT.
            hub.m_Exit.WaitOne();
            return 0;
        }
    }
}
