// Stands in for the instrument's alarm output through the hub's _LsAlarms port: each line typed on
// the stand-in's standard input goes out as "$LSALR,hhmmss.ss,nnn,A,V,text*hh" (the layout 007
// ALR_Parser reads) in an A5 frame tagged (0, 90). An acknowledgement "$xxACK,nnn*hh" from the
// console marks that alarm acknowledged and sends it again with its acknowledge field set to A.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Ixmebex.HubHelper;

namespace TeldetraHub
{
    public class Alarms
    {
        readonly HubManager m_Hub;
        readonly Dictionary<int, string> m_Texts = new Dictionary<int, string>();
        int m_nNext = 1;

        public Alarms(HubManager hub)
        {
            m_Hub = hub;
        }

        /// <summary>XOR of the characters between '$' and '*'.</summary>
        public static string Sentence(string sBody)
        {
            byte cs = 0;
            foreach (char c in sBody)
                cs ^= (byte)c;
            return string.Format("${0}*{1:X2}\r\n", sBody, cs);
        }

        public void Raise(string sText)
        {
            // The alarm text may hold letters, digits, spaces and : = . ( ) only.
            string sClean = Regex.Replace(sText, @"[^A-Za-z0-9 :=.()]", " ").Trim();
            if (sClean.Length == 0)
                return;
            lock (m_Hub.m_Lock)
            {
                int n = m_nNext++;
                m_Texts[n] = sClean;
                Send(n, 'V');
            }
        }

        void Send(int nAlarm, char cAck)
        {
            string s = Sentence(string.Format(CultureInfo.InvariantCulture, "LSALR,{0:HHmmss.ff},{1:000},A,{2},{3}",
                DateTime.UtcNow, nAlarm, cAck, m_Texts[nAlarm]));
            m_Hub.SendOn(HubManager.sc_LsAlarms, new Telegram() { m_MsgTag = new TelegramUid(0, 90), Packet = Encoding.ASCII.GetBytes(s), Timestamp = HubManager.Timestamp() });
            Program.Log("Alarm sent: " + s.Trim());
        }

        public void Receive(byte[] packet)
        {
            string s = Encoding.ASCII.GetString(packet).Trim();
            Match m = Regex.Match(s, @"\$(?<Src>[A-Za-z]{2})ACK,(?<No>[0-9]+)");
            Program.Log("Alarm port received: " + s);
            int n;
            if (m.Success && int.TryParse(m.Groups["No"].Value, out n) && m_Texts.ContainsKey(n))
                Send(n, 'A');
        }
    }
}
