/*
 * Extends the framework serial port with asynchronous reading and writing, connection-state
 * events, a timed break signal and a once-per-second count of bytes sent and received. Open resets
 * the counters, retries the base open, then starts a read loop: each completed read hands the
 * received bytes to subscribers and starts the next read on the same buffer, until the port closes
 * or fails. Failures set the state to Broken, and in the read and write callbacks they also close
 * the port. Two timers run on the object: one rolls the byte counts over every second, and the
 * other ends a break after m_nBreakDuration milliseconds. GetPortNames lists the ports sorted by
 * their number.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace Ixmebex.Communication
{
    public class Serialport : SerialPort
    {
        private AsyncCallback m_AsyncReadCallback;
        private AsyncCallback m_AsyncWriteCallback;
        private int m_totalReceivedBytes = 0;
        private int m_totalSentBytes = 0;
        private int m_BpsRead = 0;
        private int m_BpsSent = 0;
        private System.Timers.Timer m_tmTicker;
        private System.Timers.Timer m_tmBreakTimer;
        /// <summary>
        /// Read only once, when the constructor creates the break timer; changing it later does not
        /// change the timer's interval.
        /// </summary>
        public int m_nBreakDuration = 80; //milliseconds
        /// <summary>
        /// Shared by every read: OnCompleteRead copies the bytes out before the next BeginRead
        /// reuses it.
        /// </summary>
        private byte[] m_ReceiveBuffer = new byte[1024];

        public event DataReceivedEvent m_ReceiveDataEvent;
        public event ConnectionStatusEvent m_ConnectedEvent;
        public ConnectionStatus m_Connected = ConnectionStatus.Disconnected;

        public Serialport()
            : base()
        {
            InitialiseAsyncCallbackSubSystem();
        }

        public Serialport(string sPortName)
            : base(sPortName)
        {
            InitialiseAsyncCallbackSubSystem();
        }

        public Serialport(System.ComponentModel.IContainer iContainer)
            : base(iContainer)
        {
            InitialiseAsyncCallbackSubSystem();
        }

        public Serialport(string sPortName, int nBaudRate)
            : base(sPortName, nBaudRate)
        {
            InitialiseAsyncCallbackSubSystem();
        }

        public Serialport(string sPortName, int baudrate, Parity parity)
            : base(sPortName, baudrate, parity)
        {
            InitialiseAsyncCallbackSubSystem();
        }

        public Serialport(string sPortName, int baudrate, Parity parity, int databits)
            : base(sPortName, baudrate, parity, databits)
        {
            InitialiseAsyncCallbackSubSystem();
        }

        public Serialport(string sPortName, int baudrate, Parity parity, int databits, StopBits stopbits)
            : base(sPortName, baudrate, parity, databits, stopbits)
        {
            InitialiseAsyncCallbackSubSystem();
        }

        #region Public Methods

        /// <summary>
        /// Hides, rather than overrides, the base Open, so a caller holding a SerialPort reference
        /// gets the base method and no read loop. The state ends as Broken if the base open throws
        /// anything other than UnauthorizedAccessException. It also ends as Broken if the port is
        /// still closed after ten tries, because BaseStream then throws.
        /// </summary>
        public void Open()
        {
            try
            {
                m_BpsRead = 0;
                m_BpsSent = 0;
                m_totalReceivedBytes = 0;
                m_totalSentBytes = 0;

                UpdateConnectionState(ConnectionStatus.Connecting);

                //Added to 'reset' the serial communications library.
                SerialPortTester.SerialPortFixer.Execute(this.PortName);

                //Added some delay before the port is opened again.
                //Sometimes it doesn't work after quick close/open attempts
                //Retry in a loop until the port is open.
                for (int i = 0; i < 10 && !this.IsOpen; i++)
                {
                    // Up to ten attempts 50 ms apart, about half a second in all.
                    // UnauthorizedAccessException is retried; any other exception leaves the loop
                    // through the outer catch.
                    Thread.Sleep(50);
                    try
                    {
                        base.Open();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        //Keep trying.
                    }
                    
                }

                this.Handshake = Handshake.None;
                this.RtsEnable = true;

                //Start listening for data
                BaseStream.BeginRead(m_ReceiveBuffer, 0, m_ReceiveBuffer.Length, m_AsyncReadCallback, this);

                // Connected is reported only after the first read is pending, so subscribers never
                // see Connected on a port that is not yet listening.
                UpdateConnectionState(ConnectionStatus.Connected);

                m_tmTicker.Start();
            }
            catch (Exception e)
            {
                UpdateConnectionState(ConnectionStatus.Broken);
            }
        }

        /// <summary>
        /// The Disconnected event is raised before the stream is flushed, so subscribers see it
        /// even if the flush throws.
        /// </summary>
        public void Close()
        {
            try
            {
                m_tmTicker.Stop();

                UpdateConnectionState(ConnectionStatus.Disconnected);
                BaseStream.Flush();
                BaseStream.Close();
                base.Close();
            }
            catch (Exception ex)
            {
                // A port whose device is gone fails to flush: it is still closed, so that it can be
                // opened again.
                try { base.Close(); } catch (Exception) { }
                return;
            }
        }

        /// <summary>
        /// Bytes are counted when the write starts, not when it completes. A null array, a closed
        /// port or an unwritable stream makes the call do nothing. A throwing BeginWrite sets
        /// Broken but leaves the port open.
        /// </summary>
        public void WriteAsync(byte[] DataToWrite)
        {
            try
            {
                if (IsOpen && DataToWrite != null && BaseStream.CanWrite)
                {
                    BaseStream.BeginWrite(DataToWrite, 0, DataToWrite.Length, m_AsyncWriteCallback, this);
                    m_totalSentBytes += DataToWrite.Length;
                }
            }
            catch (Exception ex)
            {
                UpdateConnectionState(ConnectionStatus.Broken);
            }
        }

        /// <summary>
        /// Reports the counts for the last completed one-second interval, not the running totals.
        /// </summary>
        public void GetCounters(ref int nRead, ref int nSent)
        {
            nRead = m_BpsRead;
            nSent = m_BpsSent;
        }

        /// <summary>
        /// Raises the break line, and the break timer clears it after m_nBreakDuration
        /// milliseconds. On a closed port nothing happens.
        /// </summary>
        public void SendBreak()
        {
            try
            {
                if (IsOpen)
                {
                    BreakState = true;
                    m_tmBreakTimer.Start();
                }
            }
            catch (Exception ex)
            {
                return;
            }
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
        /// Counts the bytes before notifying. The read loop counts and notifies on its own, without
        /// this method.
        /// </summary>
        protected void SendDataReceived(ref byte[] data)
        {
            m_totalReceivedBytes += data.Length;

            if (m_ReceiveDataEvent != null)
            {
                m_ReceiveDataEvent(ref data);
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
        /// Raises the event only on a change, so several failures that each report Broken notify
        /// subscribers once.
        /// </summary>
        protected void UpdateConnectionState(ConnectionStatus newState)
        {
            if (newState != m_Connected)
            {
                m_Connected = newState;

                if (m_ConnectedEvent != null)
                {
                    m_ConnectedEvent(m_Connected);
                }
            }
        }

        public ConnectionStatus Connected
        {
            get { return m_Connected; }
        }
        #endregion

        private void SubscribeToControlLineChange()
        {
        }

        /// <summary>
        /// Called by every constructor. Binding the callbacks once lets every BeginRead and
        /// BeginWrite reuse the same delegates.
        /// </summary>
        private void InitialiseAsyncCallbackSubSystem()
        {
            try
            {
                //Initialise the ticker;
                m_tmTicker = new System.Timers.Timer(1000.0);
                m_tmTicker.Elapsed += new System.Timers.ElapsedEventHandler(m_tmTicker_Elapsed);

                m_AsyncReadCallback = new AsyncCallback(OnCompleteRead);
                m_AsyncWriteCallback = new AsyncCallback(OnCompleteWrite);

                m_tmBreakTimer = new System.Timers.Timer(m_nBreakDuration);
                m_tmBreakTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_tmBreakTimer_Elapsed);
            }
            catch (Exception e)
            {
                UpdateConnectionState(ConnectionStatus.Broken);
            }
        }

        /// <summary>
        /// Stopping the timer here keeps it, since it repeats by default, from clearing the break
        /// again.
        /// </summary>
        private void m_tmBreakTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsOpen)
            {
                BreakState = false;
                m_tmBreakTimer.Stop();
            }
        }

        /// <summary>
        /// Every second, moves the running totals into the per-second values. For example, 9600
        /// bytes received in that second gives m_BpsRead 9600, and the next second counts from
        /// zero.
        /// </summary>
        private void m_tmTicker_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_BpsSent = m_totalSentBytes;
            m_BpsRead = m_totalReceivedBytes;
            m_totalReceivedBytes = 0;
            m_totalSentBytes = 0;
        }

        /// <summary>
        /// A read of zero bytes notifies no one but still starts the next read. Handlers get a
        /// fresh array exactly as long as the bytes read, and the shared buffer is zeroed before
        /// they run. When nobody subscribes, the copy is skipped but the bytes are still counted.
        /// </summary>
        private void OnCompleteRead(IAsyncResult asyncResult)
        {
            try
            {
                if (IsOpen && BaseStream.CanRead)
                {
                    Int32 read = BaseStream.EndRead(asyncResult);

                    if (read > 0)
                    {
                        m_totalReceivedBytes += read;
                        if (m_ReceiveDataEvent != null)
                        {
                            Byte[] data = new Byte[read];
                            System.Array.Copy(m_ReceiveBuffer, data, read);
                            System.Array.Clear(m_ReceiveBuffer, 0, m_ReceiveBuffer.Length);

                            m_ReceiveDataEvent(ref data);
                        }
                    }

                    // Continue to drain the port
                    if (IsOpen)
                    {
                        BaseStream.BeginRead(m_ReceiveBuffer,
                                             0,
                                             m_ReceiveBuffer.Length,
                                             m_AsyncReadCallback,
                                             asyncResult.AsyncState);
                    }
                }
            }
            catch (Exception ex)
            {
                // The state goes to Broken, then Close reports Disconnected, so subscribers
                // receive both events in that order.
                UpdateConnectionState(ConnectionStatus.Broken);
                Close();
            }
        }

        private void OnCompleteWrite(IAsyncResult asyncResult)
        {
            try
            {
                if (IsOpen)
                {
                    BaseStream.EndWrite(asyncResult);
                }
            }
            catch (Exception ex)
            {
                UpdateConnectionState(ConnectionStatus.Broken);
                Close();
            }
        }

        #region Static Methods
        /// <summary>
        /// Each name loses its first three characters, the rest are sorted as numbers, then "COM"
        /// is put back. For example, {"COM10", "COM2"} becomes {"10", "2"}, sorts to {"2", "10"}
        /// and returns as {"COM2", "COM10"}. If anything throws, the array is returned as it stands
        /// at that point.
        /// </summary>
        public static string[] GetPortNames()
        {
            string[] sPorts = new string[1];
            try
            {
                sPorts = System.IO.Ports.SerialPort.GetPortNames();
                for (int i = 0; i != sPorts.Length; i++)
                {
                    sPorts[i] = sPorts[i].Remove(0, 3);
                }

                //Sort numerically:
                Array.Sort(sPorts, new ns.NumericComparer());

                for (int i = 0; i != sPorts.Length; i++)
                {
                    sPorts[i] = sPorts[i].Insert(0, "COM");
                }
            }
            catch (Exception e)
            {
            }

            return sPorts;
        }

        #endregion
    }
}
