/*
 * Abstract base for clients that talk to a server at a given IP address and port. It keeps
 * subscriber lists for received data and for connection status, and runs a one-second throughput
 * counter. Derived classes implement opening, closing and transmitting, call DataReceived with
 * each block read and ConnectionUpdate on each state change, and must add to the byte totals
 * themselves. ConnectionUpdate starts the counter timer on Connected and stops it on any other
 * state, so the rates only change while connected. The object is passed by reference across
 * remoting boundaries, and its lease never expires.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Runtime.Remoting;

namespace Ixmebex.Communication
{
    public abstract class NetworkClientBase : MarshalByRefObject
    {
        public bool bUdp;
        
        protected System.Net.IPAddress m_ServerAddress;

        protected int m_ServerPortNumber = Int32.MinValue;

        protected DataReceivedEvent m_ReceiveDataEvent;

        protected ConnectionStatus m_Connected = ConnectionStatus.Disconnected;

        protected ConnectionStatusEvent m_ConnectedEvent;

        /// <summary>
        /// Running totals for the current second, which the ticker moves into the per-second fields
        /// and then zeroes. Nothing in this class adds to them, so derived classes must.
        /// </summary>
        protected int m_totalBytesRead = 0;

        protected int m_totalBytesSent = 0;

        protected int m_nBpsRead = 0;

        protected int m_nBpsSent = 0;

        protected System.Timers.Timer m_tmTicker;

        public abstract bool IsOpen();
        public abstract void Open();
        public abstract void Close();
        public abstract bool Transmit(byte[] DataToWrite);
        protected abstract void OnCompleteRead(IAsyncResult asyncResult);
        protected abstract void OnCompleteWrite(IAsyncResult asyncResult);

        public NetworkClientBase(System.Net.IPAddress ipAddress, int nPort)
        {
            m_ServerAddress = ipAddress;
            m_ServerPortNumber = nPort;

            m_totalBytesRead = 0;
            m_totalBytesSent = 0;
            m_nBpsRead = 0;
            m_nBpsSent = 0;

            m_tmTicker = new System.Timers.Timer(1000.0f);
            m_tmTicker.Elapsed += new System.Timers.ElapsedEventHandler(m_tmTicker_Elapsed);
        }

        /// <summary>
        /// Runs once per second while connected. If 3000 bytes were read in the last second,
        /// m_nBpsRead becomes 3000 and the running total restarts at 0.
        /// </summary>
        private void m_tmTicker_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_nBpsSent = m_totalBytesSent;
            m_nBpsRead = m_totalBytesRead;
            m_totalBytesRead = 0;
            m_totalBytesSent = 0;
        }

        public void GetCounters(ref int nReceivedBytes, ref int nSentBytes)
        {
            nReceivedBytes = m_nBpsRead;
            nSentBytes = m_nBpsSent;
        }

        public void SubscribeForReception(DataReceivedEvent RXDataHandler)
        {
            m_ReceiveDataEvent += new DataReceivedEvent(RXDataHandler);
        }

        public void UnSubscribeForReception(DataReceivedEvent RXDataHandler)
        {
            m_ReceiveDataEvent -= new DataReceivedEvent(RXDataHandler);
        }

        /// <summary>
        /// Handlers get the array by ref, so one handler may replace it and the handlers after it
        /// see the replacement.
        /// </summary>
        protected void DataReceived(ref byte[] data)
        {
            if (m_ReceiveDataEvent != null)
            {
                m_ReceiveDataEvent(ref data);
            }
        }

        protected void Log(string sMsg)
        {
            if (HubComms.FileWriter.s_ErrorLogging != null)
            {
                HubComms.FileWriter.s_ErrorLogging.LogMsg(sMsg);
            }
        }

        public void SubscribeToConnectionStatus(ConnectionStatusEvent ev)
        {
            m_ConnectedEvent += new ConnectionStatusEvent(ev);
        }

        public void UnsubscribeToConnectionStatus(ConnectionStatusEvent ev)
        {
            m_ConnectedEvent -= new ConnectionStatusEvent(ev);
        }

        /// <summary>
        /// Raises the status event on every call, even when the state has not changed.
        /// </summary>
        protected void ConnectionUpdate(ConnectionStatus conn)
        {
            m_Connected = conn;

            if (m_ConnectedEvent != null)
            {
                m_ConnectedEvent(conn);
            }

            if (m_Connected == ConnectionStatus.Connected)
            {
                m_tmTicker.Start();
            }   
            else
            {
                m_tmTicker.Stop();
            }
        }

        public ConnectionStatus Connected
        {
            get { return m_Connected; }
        }


        /// <summary>
        /// Returning null gives the remoting lease no expiry, so the object lives as long as its
        /// application domain.
        /// </summary>
        public override object InitializeLifetimeService()
 {
  return null;
 }
    }
}
