/*
 * Connection over a serial port. Open converts the string settings from ISerialConfig into port
 * properties, subscribes this object's ConnectionUpdate and DataReceived, and then opens the port.
 * Outgoing data goes through base Write and an asynchronous port write, but only while connected.
 * Close reverses the subscriptions.
 */
namespace HubComms
{
    using System;
    using System.IO.Ports;
    using Ixmebex.Communication;

    public class SerialStream : Connection
    {
        protected Serialport m_Port;
        protected ISerialConfig m_PortConfig;
        /// <summary>
        /// Candidate values for the parity lookup; each value's ToString is compared with the
        /// configured text.
        /// </summary>
        Parity[] m_ParityList = { Parity.None, Parity.Mark, Parity.Even, Parity.Odd, Parity.Space };

        public SerialStream(ISerialConfig sp)
            : base(sp)
        {
            m_Port = new Serialport();
            m_PortConfig = sp;
        }

        public override void Open()
        {
            try
            {
                // The type test is false only for a null config, because the field is already
                // typed ISerialConfig.
                if (m_PortConfig is ISerialConfig)
                {
                    // A non-numeric baud rate or data bits string throws here, and the catch below
                    // reports it to the status subscribers as a failed connect.
                    m_Port.BaudRate = Convert.ToInt32(m_PortConfig.GetBaudRate());
                    m_Port.DataBits = Convert.ToInt32(m_PortConfig.GetDataBits());
                    // Unknown parity and stop-bit text falls back to None and One instead of
                    // throwing.
                    m_Port.Parity = ConvertParityFromString(m_PortConfig.GetParity());
                    m_Port.StopBits = ConvertStopBitsFromString(m_PortConfig.GetStopBits());
                    m_Port.PortName = m_PortConfig.GetPortId();

                    m_Port.SubscribeToConnectionStatus(new ConnectionStatusEvent(this.ConnectionUpdate));
                    m_Port.SubscribeForReception(new DataReceivedEvent(this.DataReceived));

                    m_Port.Open();
                }
            }
            catch (Exception e)
            {
                // Any failure while configuring or opening, including a null stop-bits string, is
                // reported to status subscribers as ConnectFailed instead of being thrown.
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
            }
        }

        public override void UpdateConfig(IPortConfig sp)
        {
            // A config of another kind throws InvalidCastException here, before the base is
            // updated.
            m_PortConfig = (ISerialConfig)sp;
            base.UpdateConfig(sp);
        }

        public override void Close()
        {
            try
            {
                if (m_Port != null)
                {
                    // Reception is detached before the port closes and status is detached after
                    // it, so a status change raised during Close can still reach ConnectionUpdate.
                    // Errors in Close are swallowed.
                    m_Port.UnSubscribeForReception(new DataReceivedEvent(this.DataReceived));
                    m_Port.Close();
                    m_Port.UnsubscribeToConnectionStatus(new ConnectionStatusEvent(this.ConnectionUpdate));
                }
                base.Close();
            }
            catch (Exception e)
            {
            }
        }

        public override void Write(byte[] data)
        {
            // Writes are dropped silently unless the connection status is Connected.
            if (m_Connected == ConnectionStatus.Connected)
            {
                base.Write(data);
                m_Port.WriteAsync(data);
            }
        }

        public override void GetCounters(ref int nReceivedBytes, ref int nSentBytes)
        {
            m_Port.GetCounters(ref nReceivedBytes, ref nSentBytes);
        }

        public override void SendBreak(int nDuration)
        {
            if ((m_Port != null) && (m_Port.IsOpen))
            {
                // The duration is stored on the port before SendBreak. Nothing happens while the
                // port is closed.
                m_Port.m_nBreakDuration = nDuration;
                m_Port.SendBreak();
            }
        }

        private Parity ConvertParityFromString(string p)
        {
            Parity eReturn = Parity.None;

            foreach (Parity p1 in m_ParityList)
            {
                // The comparison is exact and case-sensitive: "Even" matches, but "even" falls
                // back to None.
                if (p == p1.ToString())
                {
                    eReturn = p1;
                    break;
                }
            }
            return eReturn;
        }

        private StopBits ConvertStopBitsFromString(string p)
        {
            StopBits eBits = StopBits.One;

            // Upper-casing makes "two" and "Two" both give Two. Any other text, such as "1.5",
            // gives One.
            switch (p.ToUpper())
            {
                case "2":
                case "TWO":
                    eBits = StopBits.Two;
                    break;
                case "1":
                case "ONE":
                default:
                    eBits = StopBits.One;
                    break;
            }
            return eBits;
        }
    }
}
