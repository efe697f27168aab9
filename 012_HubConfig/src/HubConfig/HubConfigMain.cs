/*
 * Factory helpers that turn saved configuration into live objects. LoadPortConfig picks a
 * PortConfig subclass from an XML element's tag name. CreateStream builds the Connection that
 * matches that config. CreateFormatter wraps the Connection in a formatter chosen by the config's
 * stream format. Each result feeds the next: the config goes into CreateStream, and both the
 * config and its Connection go into CreateFormatter.
 */
using System.Text;
using System.Xml;

using Ixmebex.HubHelper;
using HubComms;

namespace HubConfig
{
    public class HubConfigMain
    {
        public static IErrorReport s_Reporter = null;

        /// <summary>
        /// Returns null for any tag other than the three listed, and the match on the element name
        /// is case-sensitive.
        /// </summary>
        public static PortConfig LoadPortConfig(XmlElement el)
        {
            PortConfig Config = null;

            switch (el.Name)
            {
                case "Serial": Config = new SerialPortConfig(el); break;
                case "NetServer": Config = new NetServer(el); break;
                case "NetClient": Config = new NetClient(el); break;
            }
            return Config;
        }

        public static Connection CreateStream(PortConfig pCfg)
        {
            Connection Conn = null;

            // Dispatch is by interface, not by concrete class, so a config that implements neither
            // interface yields null.
            if (pCfg is ISerialConfig) Conn = new SerialStream(pCfg as ISerialConfig);
            else if (pCfg is INetClient) Conn = new ClientStream(pCfg as INetClient);

            return Conn;
        }

        public static StreamFormatter CreateFormatter(PortConfig pCfg, Connection Conn)
        {
            StreamFormatter Fmtr = null;

            switch (pCfg.GetFormat())
            {
                case StreamFormat.A5 : Fmtr = new A55AStreamFormatter(Conn); break;
                case StreamFormat.ASCII : Fmtr = new AsciiStreamFormatter(Conn); break;
                case StreamFormat.ByteStuffed : Fmtr = new ByteStuffedStreamFormatter(Conn); break;
                case StreamFormat.LsStuff : Fmtr = new LoadStuffedStreamFormatter(Conn); break;
                // Plain Nsh and ASCII combined with Nsh both give an ASCII formatter with
                // NshStream set; any flag combination that equals none of these labels leaves Fmtr
                // null.
                case StreamFormat.Nsh:
                case StreamFormat.ASCII | StreamFormat.Nsh: Fmtr = new AsciiStreamFormatter(Conn); Fmtr.NshStream = true; break;
                case StreamFormat.NshLsStuffed: Fmtr = new LoadStuffedStreamFormatter(Conn); Fmtr.NshStream = true; break;
                case StreamFormat.sfBinary: Fmtr = new BinaryStreamFormatter(Conn, false); break;
                case StreamFormat.NshBinary: Fmtr = new BinaryStreamFormatter(Conn, false); Fmtr.NshStream = true; break;
            }
            // Alarm thresholds are copied only when a formatter was built.
            if (Fmtr != null)
            {
                Fmtr.m_nAlarmTriggerRecv = pCfg.m_nAlarmTriggerRx;
                Fmtr.m_nAlarmTriggerTx = pCfg.m_nAlarmTriggerTx;
            }
            return Fmtr;
        }
    }
}
