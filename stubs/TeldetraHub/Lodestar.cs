// Stands in for the Lodestar instrument behind the hub. It reads its command lines from the
// _LsCommands link (text lines in A5 frames, and the escape, command-mode and boot-loader bytes
// sent outside frames) and answers there with text lines in A5 frames. Its settings are text lines
// loaded from a start file (Lodestar.txt): a query or "... list" answers the stored lines of that
// group then OK, a set command replaces or adds a line then OK, anything else gets "? - ERROR".
// Licence writes ("pic write") get NOT OK. "download <name>" receives a file by XModem (CRC, 128
// or 1K blocks) into its SD folder and leaves the instrument in its boot loader. While a port has
// output messages set ("op n msg + SON1 10 rp 0 src 0") they are produced with slowly changing
// values: as telegrams [rp, message id] into the hub's Lodestar port, and as text lines on the
// link when the port is the one the link is attached to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Ixmebex.HubHelper;
using PageInterfaces;

namespace TeldetraHub
{
    public class Lodestar
    {
        enum State { Normal, Booting, Loader }

        class Setting
        {
            public string m_sKey;
            public string m_sValue;
            public override string ToString() { return m_sValue.Length == 0 ? m_sKey : m_sKey + " " + m_sValue; }
        }

        class Output
        {
            public int m_nPort;
            public string m_sName;
            public double m_dRate;
            public byte m_nRp;
            public DateTime m_Next;
        }

        const byte SOH = 0x01, STX = 0x02, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, ESC = 0x1B;
        static readonly CultureInfo s_Inv = CultureInfo.InvariantCulture;
        static readonly string[] sc_Actions = { "SYS", "TSYS", "GC", "PIC", "UNLK", "LINK", "BAUD", "DOWNLOAD" };

        readonly HubManager m_Hub;
        readonly string m_sSdFolder;
        readonly Dictionary<string, List<string>> m_Sections = new Dictionary<string, List<string>>();
        readonly List<Setting> m_Defaults = new List<Setting>();
        List<Setting> m_Settings;
        List<Output> m_Outputs = new List<Output>();
        readonly StringBuilder m_Line = new StringBuilder();
        readonly DateTime m_Start = DateTime.UtcNow;
        readonly Timer m_tmTick;
        int m_nOurPort;
        bool m_bCmdMode;
        State m_State = State.Normal;
        DateTime m_BootStart;
        bool m_bBootBanner;
        bool m_bBootToLoader;
        TimeSpan m_ClockOffset = TimeSpan.Zero;

        // XModem receive: the target name, the buffer of block bytes, the data so far.
        string m_sXName;
        List<byte> m_XBuf;
        List<byte> m_XData;
        byte m_nXBlock;
        DateTime m_XLast;
        DateTime m_XPollNext;
        int m_nXPolls;

        public Lodestar(HubManager hub, string sStartFile, string sSdFolder)
        {
            m_Hub = hub;
            m_sSdFolder = sSdFolder;
            string sSection = null;
            foreach (string sRaw in File.ReadAllLines(sStartFile))
            {
                string s = sRaw.Trim();
                if (s.Length == 0 || s.StartsWith("#"))
                    continue;
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    sSection = Norm(s.Substring(1, s.Length - 2));
                    if (sSection != "SETTINGS")
                        m_Sections[sSection] = new List<string>();
                }
                else if (sSection == "SETTINGS")
                {
                    int n = s.IndexOf('|');
                    m_Defaults.Add(new Setting() { m_sKey = Norm(n < 0 ? s : s.Substring(0, n)), m_sValue = n < 0 ? "" : Norm(s.Substring(n + 1)) });
                }
                else if (sSection != null)
                {
                    m_Sections[sSection].Add(s);
                }
            }
            List<string> port;
            if (m_Sections.TryGetValue("PORT", out port) && port.Count > 0)
                m_nOurPort = Convert.ToInt32(Regex.Match(port[0], @"Port (\d+)").Groups[1].Value);
            LoadFactory();
            m_tmTick = new Timer(o => Tick(), null, 50, 50);
        }

        static string Norm(string s)
        {
            return string.Join(" ", s.ToUpperInvariant().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        static string[] Tokens(string s)
        {
            return s.Length == 0 ? new string[0] : s.Split(' ');
        }

        void LoadFactory()
        {
            m_Settings = m_Defaults.Select(d => new Setting() { m_sKey = d.m_sKey, m_sValue = d.m_sValue }).ToList();
            Rebuild();
        }

        #region Link

        void Send(byte[] data)
        {
            m_Hub.SendOn(HubManager.sc_LsCommands, new Telegram() { m_MsgTag = TelegramUid.Filter_LsCommand(), Packet = data, Timestamp = HubManager.Timestamp() });
        }

        /// <summary>XModem's control bytes go out unframed, as the console's own control bytes do.</summary>
        void SendRaw(byte[] data) { m_Hub.SendRawOn(HubManager.sc_LsCommands, data); }

        void SendText(string s) { Send(Encoding.ASCII.GetBytes(s)); }
        void Reply(string sLine) { SendText(sLine + "\r\n"); }
        void Ok() { Reply("OK"); }
        void Prompt() { SendText("Lodestar:/>"); }

        void Banner()
        {
            Reply("% SAINTS Command Line");
            foreach (string s in m_Sections["PORT"])
                Reply(s);
        }

        /// <summary>Bytes from the link, framed or not, in the order they came.</summary>
        public void Input(byte[] data)
        {
            foreach (byte b in data)
            {
                if (m_XBuf != null)
                    XModemByte(b);
                else if (b == ESC)
                {
                    m_Line.Clear();
                    m_bCmdMode = false;
                }
                else if (b == '\n')
                {
                    string s = m_Line.ToString().TrimEnd('\r');
                    m_Line.Clear();
                    Line(s);
                }
                else
                    m_Line.Append((char)b);
            }
        }

        void Line(string s)
        {
            if (s == "\x10" + "cmd")
            {
                m_bCmdMode = true;
                Banner();
            }
            else if (s == "\x0F" + "son")
                m_State = State.Loader;
            else if (m_State == State.Loader)
            {
                string sCmd = Norm(s);
                if (sCmd.StartsWith("LOADHEX"))
                {
                    Reply("Loading " + s.Trim().Substring(7).Trim());
                    Boot(false);
                }
                else
                    Prompt();
            }
            else if (m_State == State.Normal && s.Trim().Length > 0)
            {
                Program.Log("Lodestar: " + s.Trim());
                Command(s.Trim());
            }
        }

        void Boot(bool bToLoader)
        {
            m_State = State.Booting;
            m_BootStart = DateTime.UtcNow;
            m_bBootBanner = false;
            m_bBootToLoader = bToLoader;
        }

        #endregion

        #region Commands

        void Command(string sRaw)
        {
            string sCmd = Norm(sRaw);
            string[] t = Tokens(sCmd);
            List<string> lines;
            if (m_Sections.TryGetValue(sCmd, out lines))
            {
                lines.ForEach(Reply);
                Ok();
            }
            else if (t[0] == "PIC")
                Reply("NOT OK");
            else if (sCmd == "SYS CMDS LIST")
                List(m_Settings);
            else if (sCmd == "SYS NONDEFAULT LIST")
                List(m_Settings.Where(s => !m_Defaults.Any(d => d.ToString() == s.ToString())));
            else if (sCmd == "SYS LOAD FACTORY")
            {
                LoadFactory();
                Ok();
            }
            else if (sCmd == "SYS RST")
            {
                Ok();
                Boot(false);
            }
            else if (sCmd == "TSYS RST")
            {
                m_ClockOffset = TimeSpan.Zero;
                Ok();
            }
            else if (sCmd == "TSYS DATETIME")
            {
                Reply("TSYS DATETIME " + Now().ToString("dd/MM/yyyy HH:mm:ss", s_Inv));
                Ok();
            }
            else if (t[0] == "TSYS" && t.Length == 4 && t[1] == "DATETIME")
            {
                DateTime dt;
                bool bOk = DateTime.TryParseExact(t[2] + " " + t[3], "dd/MM/yyyy HH:mm:ss", s_Inv, DateTimeStyles.None, out dt);
                if (bOk)
                    m_ClockOffset = dt - DateTime.UtcNow;
                Reply(bOk ? "OK" : "NOT OK");
            }
            else if (t[0] == "DOWNLOAD" && t.Length > 1)
            {
                // Nothing else is said on the link until the transfer ends: the sender reads raw.
                m_sXName = Path.GetFileName(sRaw.Substring(sRaw.IndexOf(' ') + 1).Trim());
                m_XBuf = new List<byte>();
                m_XData = new List<byte>();
                m_nXBlock = 1;
                m_nXPolls = 0;
                m_XLast = DateTime.MinValue;
                m_XPollNext = DateTime.MinValue;
            }
            else if (t[0] == "UNLK" || t[0] == "LINK" || t[0] == "BAUD" || sCmd == "GC RST" || sCmd == "SYS SAVE FLASH" || sCmd.StartsWith("SYS SHUTDOWN"))
                Ok();
            else if (!Query(t) && !Set(t))
                Reply("? - ERROR");
        }

        /// <summary>
        /// The lines and OK go out in one frame: the hub's socket drops frames sent faster than its
        /// send buffers come back. A group's first message line is listed as it is (it replaces the
        /// console's list), the others with "+" (they add to it): "OP 1 MSG + HDT 1 RP 0 SRC 0".
        /// </summary>
        void List(IEnumerable<Setting> settings)
        {
            StringBuilder sb = new StringBuilder();
            HashSet<string> groups = new HashSet<string>();
            foreach (Setting s in settings)
            {
                Match m = Regex.Match(s.m_sKey, @"^(.+ MSG) \S+$");
                sb.Append(m.Success && !groups.Add(m.Groups[1].Value) ? s.ToString().Insert(m.Groups[1].Length, " +") : s.ToString()).Append("\r\n");
            }
            SendText(sb.Append("OK\r\n").ToString());
        }

        bool IsKnownGroup(string sWord)
        {
            return sc_Actions.Contains(sWord) || m_Settings.Any(s => Tokens(s.m_sKey)[0] == sWord)
                || m_Sections.Keys.Any(k => Tokens(k)[0] == sWord);
        }

        /// <summary>
        /// True when the query's words run through the start of the key, passing over numbers in
        /// the key: "OP NET" reaches "OP 4001 NET TCP HOLDOFF", "SYS LA" reaches "SYS LA 1".
        /// </summary>
        static bool Reaches(string[] q, string[] key)
        {
            int j = 0;
            for (int i = 0; i < key.Length && j < q.Length; i++)
            {
                if (key[i] == q[j])
                    j++;
                else if (!char.IsDigit(key[i][0]))
                    return false;
            }
            return j == q.Length;
        }

        /// <summary>
        /// "X list", or a command that names the start of stored keys, answers those lines then OK.
        /// </summary>
        bool Query(string[] t)
        {
            bool bList = t[t.Length - 1] == "LIST";
            string[] q = bList ? t.Take(t.Length - 1).ToArray() : t;
            List<Setting> found = m_Settings.FindAll(s => Reaches(q, Tokens(s.m_sKey)));
            if (found.Count == 0 && !(bList && IsKnownGroup(t[0])))
                return false;
            List(found);
            return true;
        }

        static bool StartsWith(string[] key, IEnumerable<string> prefix)
        {
            string[] p = prefix.ToArray();
            return key.Length >= p.Length && key.Take(p.Length).SequenceEqual(p);
        }

        /// <summary>
        /// "... + NAME values" adds or replaces a message line, "... - NAME" removes it, "... MSG 0"
        /// and "... CLOSE" remove the group; any other command replaces the value of the longest
        /// stored key it starts with, or is added when its first word is a known group.
        /// </summary>
        bool Set(string[] t)
        {
            int n = t.Length;
            int nPlus = Array.IndexOf(t, "+");
            int nMinus = Array.IndexOf(t, "-");
            int nMsg = Array.IndexOf(t, "MSG");
            if (nPlus < 0 && nMsg > 0 && nMsg + 1 < n && t[nMsg + 1] != "0" && t[nMsg + 1] != "-")
                t = t.Take(nMsg + 1).Concat(new[] { "+" }).Concat(t.Skip(nMsg + 1)).ToArray();
            n = t.Length;
            nPlus = Array.IndexOf(t, "+");
            if (nPlus > 0 && nPlus + 1 < n)
            {
                string sKey = string.Join(" ", t.Take(nPlus).Concat(new[] { t[nPlus + 1] }));
                m_Settings.RemoveAll(s => s.m_sKey == sKey);
                m_Settings.Add(new Setting() { m_sKey = sKey, m_sValue = string.Join(" ", t.Skip(nPlus + 2)) });
            }
            else if (nMinus > 0 && nMinus + 1 < n)
                m_Settings.RemoveAll(s => StartsWith(Tokens(s.m_sKey), t.Take(nMinus).Concat(new[] { t[nMinus + 1] })));
            else if (n > 2 && ((t[n - 1] == "0" && t[n - 2] == "MSG") || t[n - 1] == "CLOSE"))
                m_Settings.RemoveAll(s => StartsWith(Tokens(s.m_sKey), t.Take(n - 1)));
            else
            {
                Setting best = m_Settings.Where(s => Tokens(s.m_sKey).Length < n && StartsWith(t, Tokens(s.m_sKey)))
                    .OrderByDescending(s => Tokens(s.m_sKey).Length).FirstOrDefault();
                if (best != null)
                    best.m_sValue = string.Join(" ", t.Skip(Tokens(best.m_sKey).Length));
                else if (n > 1 && IsKnownGroup(t[0]))
                    m_Settings.Add(new Setting() { m_sKey = string.Join(" ", t.Take(n - 1)), m_sValue = t[n - 1] });
                else
                    return false;
            }
            Rebuild();
            Ok();
            return true;
        }

        #endregion

        #region Output messages

        /// <summary>
        /// The output messages from "OP n MSG NAME rate [RP r] [SRC s]" and "LOG n MSG NAME" lines,
        /// on ports that are not switched off ("OP n EN 0").
        /// </summary>
        void Rebuild()
        {
            List<Output> outputs = new List<Output>();
            foreach (Setting s in m_Settings)
            {
                Match m = Regex.Match(s.m_sKey, @"^(OP|LOG) (\d+) MSG (\w+)$");
                if (!m.Success || m_Settings.Any(e => e.m_sKey == "OP " + m.Groups[2].Value + " EN" && e.m_sValue == "0"))
                    continue;
                string[] v = Tokens(s.m_sValue);
                Output o = new Output() { m_nPort = Convert.ToInt32(m.Groups[2].Value), m_sName = m.Groups[3].Value, m_dRate = 1, m_Next = DateTime.UtcNow };
                double d;
                if (m.Groups[1].Value == "OP" && v.Length > 0 && double.TryParse(v[0], NumberStyles.Float, s_Inv, out d) && d > 0)
                    o.m_dRate = Math.Min(d, 20);
                int nRp = Array.IndexOf(v, "RP");
                byte rp;
                if (nRp >= 0 && nRp + 1 < v.Length && byte.TryParse(v[nRp + 1], out rp))
                    o.m_nRp = rp;
                Output old = m_Outputs.Find(x => x.m_nPort == o.m_nPort && x.m_sName == o.m_sName);
                if (old != null)
                    o.m_Next = old.m_Next;
                outputs.Add(o);
            }
            m_Outputs = outputs;
        }

        DateTime Now() { return DateTime.UtcNow + m_ClockOffset; }

        static string Signed(double v, int nDigits, string sPlus)
        {
            return (v < 0 ? "-" : sPlus) + ((long)Math.Round(Math.Abs(v))).ToString("D" + nDigits, s_Inv);
        }

        /// <summary>
        /// One sentence of the named message with the motion at this moment, or null for a
        /// message the stand-in does not produce.
        /// </summary>
        string Sentence(string sName)
        {
            double t = (DateTime.UtcNow - m_Start).TotalSeconds;
            Func<double, double> w = p => Math.Sin(2 * Math.PI * t / p);
            double roll = 3 * w(17), pitch = 2 * w(23), heave = 0.4 * w(9), surge = 0.2 * w(31), sway = 0.15 * w(29);
            double hdg = (120 + 15 * w(120) + 360) % 360;
            DateTime now = Now();
            switch (sName)
            {
                case "SON1":
                    return ":" + string.Concat(new[] { surge, sway, heave, roll, pitch, hdg }.Select(v => Signed(v * 1000, 6, " "))) + "A\r\n";
                case "HDT":
                    return Alarms.Sentence(string.Format(s_Inv, "HEHDT,{0:F2},T", hdg));
                case "THS":
                    return Alarms.Sentence(string.Format(s_Inv, "HETHS,{0:F2},A", hdg));
                case "TSS1":
                    return ":000000 " + Signed(heave * 100, 4, " ") + "F" + Signed(roll * 100, 4, " ") + " " + Signed(pitch * 100, 4, " ") + "\r\n";
                case "TSS2":
                    return ":" + Signed(hdg * 100, 5, "") + " " + Signed(heave * 100, 4, "") + "F" + Signed(roll * 100, 4, " ") + " " + Signed(pitch * 100, 4, "") + "F\r\n";
                case "PHTRO":
                    return Alarms.Sentence(string.Format(s_Inv, "PHTRO,{0:F2},{1},{2:F2},{3}", Math.Abs(pitch), pitch >= 0 ? "M" : "P", Math.Abs(roll), roll >= 0 ? "B" : "T"));
                case "PRDID":
                    return Alarms.Sentence(string.Format(s_Inv, "PRDID,{0:F2},{1:F2},{2:F2}", pitch, roll, hdg));
                case "ZDA":
                    return Alarms.Sentence(string.Format(s_Inv, "GPZDA,{0:HHmmss.ff},{0:dd},{0:MM},{0:yyyy},00,00", now));
                case "GGA":
                case "INGGA":
                    return Alarms.Sentence(string.Format(s_Inv, "INGGA,{0:HHmmss.ff},50{1:00.0000},N,001{2:00.0000},W,1,08,1.0,{3:F1},M,0.0,M,,",
                        now, 30 + 0.01 * w(300), 30 + 0.01 * w(400), -10 + heave));
                case "PSONTMS":
                    return Alarms.Sentence(string.Format(s_Inv, "PSONTMS,{0:F3},{1:F3},1,A", now.TimeOfDay.TotalSeconds, DateTime.UtcNow.TimeOfDay.TotalSeconds));
            }
            return null;
        }

        void Tick()
        {
            lock (m_Hub.m_Lock)
            {
                DateTime now = DateTime.UtcNow;
                if (m_State == State.Booting)
                {
                    double s = (now - m_BootStart).TotalSeconds;
                    if (!m_bBootBanner && s > 1)
                    {
                        m_bBootBanner = true;
                        Reply("Firmware Loader Version 1.00");
                        if (m_bBootToLoader)
                            m_State = State.Loader;
                    }
                    else if (s > 3)
                    {
                        m_State = State.Normal;
                        Banner();
                    }
                }
                if (m_XBuf != null)
                    XModemPoll(now);
                if (m_State != State.Normal || m_XBuf != null)
                    return;
                foreach (Output o in m_Outputs)
                {
                    if (now < o.m_Next)
                        continue;
                    o.m_Next = o.m_Next.AddSeconds(1 / o.m_dRate);
                    if (o.m_Next < now)
                        o.m_Next = now.AddSeconds(1 / o.m_dRate);
                    string s = Sentence(o.m_sName);
                    if (s == null)
                        continue;
                    if (o.m_nPort == m_nOurPort && !m_bCmdMode)
                        SendText(s);
                    TelegramCfg.TelegramMsgs id;
                    if (Enum.TryParse(o.m_sName, out id))
                        m_Hub.FromInstrument(new Telegram() { m_MsgTag = new TelegramUid(o.m_nRp, (ushort)id), Packet = Encoding.ASCII.GetBytes(s), Timestamp = HubManager.Timestamp() });
                }
            }
        }

        #endregion

        #region XModem receive

        /// <summary>
        /// Asks for a CRC transfer with 'C' once a second until the first block, and gives up after
        /// a minute without one or 20 s of silence in the transfer.
        /// </summary>
        void XModemPoll(DateTime now)
        {
            if (m_XLast == DateTime.MinValue)
            {
                if (now >= m_XPollNext)
                {
                    m_XPollNext = now.AddSeconds(1);
                    if (++m_nXPolls > 60)
                        XModemEnd("no transfer started");
                    else
                        SendRaw(new byte[] { (byte)'C' });
                }
            }
            else if ((now - m_XLast).TotalSeconds > 20)
                XModemEnd("transfer timed out");
        }

        void XModemByte(byte b)
        {
            m_XBuf.Add(b);
            while (m_XBuf != null && m_XBuf.Count > 0)
            {
                byte h = m_XBuf[0];
                if (h == EOT)
                {
                    SendRaw(new byte[] { ACK });
                    XModemDone();
                    return;
                }
                if (h == CAN)
                {
                    XModemEnd("cancelled by the sender");
                    return;
                }
                if (h != SOH && h != STX)
                {
                    m_XBuf.RemoveAt(0);
                    continue;
                }
                int nSize = h == SOH ? 128 : 1024;
                if (m_XBuf.Count < nSize + 5)
                    return;
                byte[] blk = m_XBuf.GetRange(0, nSize + 5).ToArray();
                m_XBuf.RemoveRange(0, nSize + 5);
                m_XLast = DateTime.UtcNow;
                ushort crc = (ushort)((blk[nSize + 3] << 8) | blk[nSize + 4]);
                if ((byte)(blk[1] ^ blk[2]) != 0xFF || Ixmebex.Helpers.CRC16.CRC16_ccitt(blk, 3, nSize) != crc)
                    SendRaw(new byte[] { NAK });
                else if (blk[1] == m_nXBlock || blk[1] == (byte)(m_nXBlock - 1))
                {
                    if (blk[1] == m_nXBlock)
                    {
                        m_XData.AddRange(blk.Skip(3).Take(nSize));
                        m_nXBlock++;
                    }
                    SendRaw(new byte[] { ACK });
                }
                else
                {
                    SendRaw(new byte[] { CAN, CAN });
                    XModemEnd("block out of sequence");
                }
            }
        }

        void XModemDone()
        {
            int n = m_XData.Count;
            while (n > 0 && m_XData[n - 1] == 0x1A)
                n--;
            Directory.CreateDirectory(m_sSdFolder);
            string sPath = Path.Combine(m_sSdFolder, m_sXName);
            File.WriteAllBytes(sPath, m_XData.Take(n).ToArray());
            Program.Log(string.Format("Lodestar: received {0} ({1} bytes) by XModem into {2}", m_sXName, n, sPath));
            m_XBuf = null;
            // A downloaded file is loaded by the boot loader: the instrument restarts into it.
            Boot(true);
        }

        void XModemEnd(string sWhy)
        {
            Program.Log("Lodestar: XModem " + m_sXName + " " + sWhy);
            m_XBuf = null;
            Reply("NOT OK");
        }

        #endregion
    }
}
