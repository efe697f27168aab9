using System;
using System.IO;
using System.Threading;
using Ixmebex.Communication;
using HubComms;
using PageInterfaces;

namespace XModem
{
    /// <summary>
    /// Sends a file to the Lodestar over its command link with XModem-1K (CRC or checksum, as the
    /// receiver asks), using Ixmebex.Helpers.XModem for the protocol. While a transfer runs, the
    /// link's bytes come here instead of to the line parser. XModemTransmit returns at once; the
    /// transfer waits on its own thread for the receiver's start character.
    /// </summary>
    public class XModemClass : IDisposable
    {
        private const byte CAN = 0x18;
        private const byte NAK = 0x15;
        /// <summary>
        /// Seconds to wait for the receiver's start character.
        /// </summary>
        private const int c_nSyncWait_s = 30;

        private ILodestar m_Port;
        private Action<XModemProperties> m_TxHandler;
        private Ixmebex.Helpers.XModem m_XModem = null;
        private XModemProperties m_Props = null;
        private Thread m_Thread = null;
        private DataReceivedEvent m_RxEvent = null;
        private bool m_bSynced = false;
        private readonly object m_Lock = new object();

        /// <summary>
        /// The transfer is the same over a serial or a network link, and only sending is done
        /// here, so bNetwork and the receive handler are not used.
        /// </summary>
        public XModemClass(ILodestar port, bool bNetwork, Action<XModemProperties, byte[]> rxHandler, Action<XModemProperties> txHandler)
        {
            m_Port = port;
            m_TxHandler = txHandler;
        }

        /// <summary>
        /// Returns 0 when the file is open and the transfer is waiting for the receiver, -1 when
        /// the file cannot be opened.
        /// </summary>
        public int XModemTransmit(string sPath)
        {
            FileStream fs;
            byte[] data;
            try
            {
                fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                data = new byte[fs.Length];
                int nRead = 0;
                while (nRead < data.Length)
                {
                    nRead += fs.Read(data, nRead, data.Length - nRead);
                }
            }
            catch (Exception)
            {
                return -1;
            }

            m_Props = new XModemProperties() { IOStream = fs, TotalNoOfBytes = data.Length };
            m_bSynced = false;
            m_XModem = new Ixmebex.Helpers.XModem(Transmit);
            m_XModem.PacketSent += PacketSent;
            m_RxEvent = new DataReceivedEvent(DataReceived);
            m_Port.AddDataReceivedListener(m_RxEvent);

            m_Thread = new Thread(() => Run(data));
            m_Thread.IsBackground = true;
            m_Thread.Start();
            return 0;
        }

        /// <summary>
        /// Ends a running transfer as a receiver's cancel would; the handler then gets FAIL.
        /// </summary>
        public void XModemCancel()
        {
            if (m_XModem != null)
            {
                m_XModem.ReceiveBytes(new byte[] { CAN, CAN });
            }
        }

        public void Dispose()
        {
            m_TxHandler = null;
            if (m_Thread != null && m_Thread.IsAlive)
            {
                XModemCancel();
                m_Thread.Join(3000);
            }
            RemoveListener();
            if (m_Props != null)
            {
                m_Props.IOStream.Close();
            }
        }

        private void Run(byte[] data)
        {
            int nRet = m_XModem.XmodemTransmit(data, data.Length, c_nSyncWait_s);
            RemoveListener();

            m_Props.Status = (nRet >= 0) ? XModemStatus.COMPLETE : XModemStatus.FAIL;
            if (nRet >= 0)
            {
                m_Props.NoOfBytesTx = m_Props.TotalNoOfBytes;
            }
            Action<XModemProperties> handler = m_TxHandler;
            if (handler != null)
            {
                handler(m_Props);
            }
        }

        private void RemoveListener()
        {
            lock (m_Lock)
            {
                if (m_RxEvent != null)
                {
                    m_Port.RemoveDataReceivedListener(m_RxEvent);
                    m_RxEvent = null;
                }
            }
        }

        private void PacketSent(object sender, Ixmebex.Helpers.XModemStatusEventArgs e)
        {
            // Progress is reported per acknowledged block; the last block counts in full, so the
            // byte count is capped at the file size.
            if (e.Status == Ixmebex.Helpers.XModemStatus.Transferring && e.PercentageComplete > 0)
            {
                m_Props.Status = XModemStatus.RUNNING;
                m_Props.NoOfBytesTx = Math.Min(m_Props.TotalNoOfBytes, (long)(e.PercentageComplete * m_Props.TotalNoOfBytes / 100.0));
                Action<XModemProperties> handler = m_TxHandler;
                if (handler != null)
                {
                    handler(m_Props);
                }
            }
        }

        private bool Transmit(byte[] data, int length)
        {
            byte[] bSend = new byte[length];
            Array.Copy(data, bSend, length);
            m_Port.SendByteArray(bSend);
            return true;
        }

        /// <summary>
        /// Until the receiver starts, the Lodestar still sends text (the echo of the download
        /// command), so only a chunk ending in a start character ('C', NAK or CAN) starts the
        /// transfer; after that every byte goes to the protocol.
        /// </summary>
        private bool DataReceived(ref byte[] bData)
        {
            byte[] bRx = bData;
            if (m_Port.IsType(StreamFormat.Nsh))
            {
                bRx = NshApi.NshUtility.NshDecode(ref bRx);
            }
            if (!m_bSynced)
            {
                if (bRx.Length == 0)
                    return false;
                byte bLast = bRx[bRx.Length - 1];
                if (bLast != (byte)'C' && bLast != NAK && bLast != CAN)
                    return false;
                m_bSynced = true;
                bRx = new byte[] { bLast };
            }
            m_XModem.ReceiveBytes(bRx);
            return false;
        }
    }
}
