using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;

namespace Ixmebex.Communication
{
    /// <summary>
    /// Represents the state of an
    /// asynchronous operation.
    /// </summary>
    /// <remarks>
    /// The receiving socket endpoint creates an instance of this type.
    /// </remarks>
    class ClientStateObject
    {
        /// <summary>
        /// The connected socket instance.
        /// </summary>
        public Socket m_Socket;

        /// <summary>
        /// Public buffer
        /// </summary>
        public const Int32 BufferSize = 16 * 1024;


        /// <summary>
        /// Received data.
        /// </summary>
        public byte[] m_buffer = new byte[BufferSize];

        /// <summary>
        /// Received data string.
        /// </summary>
        public List<byte> m_Store = new List<byte>();
    }

    /// <summary>
    /// Represents an instance of a TCP, Udp or Rs232 based socket client operation
    /// </summary>
    public class SocketClient : NetworkClientBase
    {
        /// <summary>
        /// Read state object for the current instance of this socket client
        /// </summary>
        ClientStateObject m_readState;

        /// <summary>
        /// Internal socket representing the receive endpoint of this socket object
        /// </summary>
        Socket m_ClientSocket;

        /// <summary>
        /// Flag to indicate that the client should reconnect when the connection is dropped
        /// </summary>
        private bool m_bClose = false;

        /// <summary>
        /// Flag defining whether or not the server should retry connecting when the server drops the connection.
        /// </summary>
        public bool bRetry = false;

        /// <summary>
        /// Timer used to retry a failed connection
        /// </summary>
        protected System.Timers.Timer m_tmRetry;

        /// <summary>
        /// Queue of received data waiting to be passed to the application layer
        /// </summary>
        private BlockingCollection<byte[]> m_bRxCollection;

        /// <summary>
        /// Thread passing queued received data to the application layer
        /// </summary>
        private Thread m_RxThread;

        /// <summary>
        /// Flag to stop the receive thread
        /// </summary>
        private volatile bool m_RxThreadStop = true;

        /// <summary>
        /// The last send begun on the socket; Close lets it go out before the socket is shut
        /// </summary>
        private IAsyncResult m_LastSend;

        /// ==========================================================================================================
        /// <method type="constructor">
        /// <summary>
        /// Creates a new instance of the <see cref="SocketClient"/> class
        /// </summary>
        /// <param name="pAddr">The IP address associated with this socket instance.</param>
        /// <param name="pPort">The port number associated with this socket instance..</param>
        /// </method>
        /// ==========================================================================================================
        public SocketClient(IPAddress pAddr, int pPort) : base(pAddr, pPort)
        {
            m_tmRetry = new System.Timers.Timer(60000);
            m_tmRetry.Elapsed += new System.Timers.ElapsedEventHandler(m_tmRetry_Elapsed);
        }

        /// <method type="method">
        /// <summary>
        /// The Retry Timer Elapesd Event handler
        /// </summary>
        /// <param name="sender">The origin of the event</param>
        /// <param name="e">The event Information, queued by the <see cref="SocketClient"/> class</param>
        /// </method>
        /// ==========================================================================================================
        private void m_tmRetry_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (bRetry && !m_bClose && m_Connected == ConnectionStatus.ConnectFailed)
            {
                Close();
                Open();
            }
        }

        /// ==========================================================================================================
        /// <method type="method">
        /// <summary>
        /// Initialise the instance of the <see cref="SocketClient"/> class
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        public void Init()
        {
            m_readState = new ClientStateObject();
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Handles the completion of the asynchronous get host end point call
        /// </summary>
        /// <param name="asyncResult">The asynchronous state object representing the status of the method call</param>
        /// </method>
        /// ==========================================================================================================
        protected void OnCompleteConnect(IAsyncResult asyncResult)
        {
            try
            {
                Socket pSocket = (Socket)asyncResult.AsyncState;
                if (pSocket != null)
                {
                    if (pSocket.Connected)
                    {
                        // If required just check for the connected state. Everything else is done in the rx so we don't need to worry.
                        pSocket.EndConnect(asyncResult);
                        ConnectionUpdate(ConnectionStatus.Connected);
                        StartReceive(pSocket);
                    }
                    else
                    {
                        ConnectionUpdate(ConnectionStatus.ConnectFailed);
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_RxThreadStop = true;
                Log(string.Format("OnCompleteConnect: {0}", ex.ToString()));
                if (ex is SocketException)
                {
                    SocketException socketException = ex as SocketException;
                    Log(socketException.SocketErrorCode.ToString());
                }
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
            }
        }

        // ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Start asynchronously receiving data.
        /// </summary>
        /// <param name="s"></param>
        /// </method>
        /// ==========================================================================================================
        protected void StartReceive(Socket s)
        {
            try
            {
                m_RxThreadStop = false;
                m_RxThread.Start();
                m_readState.m_Socket = s;
                s.BeginReceive(m_readState.m_buffer, 0, ClientStateObject.BufferSize, SocketFlags.None, new AsyncCallback(OnCompleteRead), m_readState);
            }
            catch (System.Exception ex)
            {
                m_RxThreadStop = true;
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
                Log(ex.ToString());
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Query the state of the connection on the current <see cref="SocketClient"/>
        /// </summary>
        /// <returns>ture if the Internal connection is valid, otherwise false.</returns>
        /// </method>
        /// ==========================================================================================================
        public override bool IsOpen()
        {
            return m_Connected == ConnectionStatus.Connected;
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Open the connection to create a end point and connect to the remote host
        /// </summary>
        /// </method>
        /// <exception cref="Exception">Exception is generated by the <see cref="Open"/> method.</exception>
        /// ==========================================================================================================
        public override void Open()
        {
            try
            {
                if (!bUdp)
                {
                    m_tmRetry.Start();

                    // Connect to a remote device.
                    IPEndPoint pRemoteEP = new IPEndPoint(this.m_ServerAddress, this.m_ServerPortNumber);

                    Close();

                    m_bClose = false;

                    // Create a TCP/IP socket.
                    m_ClientSocket = new Socket(pRemoteEP.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    if (m_ClientSocket != null)
                    {    
                        m_ClientSocket.ReceiveBufferSize = 32768;

                        if (m_bRxCollection != null)
                        {
                            m_bRxCollection.Dispose();
                        }
                        if (m_RxThread != null)
                        {
                            m_RxThreadStop = true;
                            m_RxThread.Abort();
                        }
                        m_RxThread = new Thread(new ThreadStart(RxThreadProcess));
                        // A link's receive thread does not keep the program running once it ends.
                        m_RxThread.IsBackground = true;
                        m_bRxCollection = new BlockingCollection<byte[]>();

                        // Connect to the remote endpoint.
                        ConnectionUpdate(ConnectionStatus.Disconnected);
                        m_ClientSocket.BeginConnect(pRemoteEP, new AsyncCallback(OnCompleteConnect), m_ClientSocket);
                    }
                }
                else
                {
                    // A UDP link has no connection to make, so it can send at once.
                    ConnectionUpdate(ConnectionStatus.Connected);
                }
            }
            catch (System.Exception ex)
            {
                m_RxThreadStop = true;
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
                Log(string.Format("Open: {0}", ex.ToString()));
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Close and dispose the current connection to the remote endpoint
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        public override void Close()
        {
            m_RxThreadStop = true;
            if (m_RxThread != null)
            {
                try
                {
                    m_RxThread.Abort();
                }
                catch (Exception ex)
                {
                    Log(string.Format("Thread abort failed: {0}", ex.ToString()));
                }
            }

            if (m_ClientSocket != null)
            {
                m_bClose = true;
                m_tmRetry.Stop();

                try
                {
                    // A send begun just before the close (Full Reset's, Shutdown's) goes out first.
                    if (m_LastSend != null)
                    {
                        m_LastSend.AsyncWaitHandle.WaitOne(1000);
                    }
                    ConnectionUpdate(ConnectionStatus.Disconnected);
    
                    m_ClientSocket.Shutdown(SocketShutdown.Both);
                    m_ClientSocket.Close();
                    m_ClientSocket.Dispose();
                }
                catch (Exception ex)
                {
                    Log(string.Format("Close (1st Exception): {0}", ex.ToString()));
                    try
                    {
                        m_ClientSocket.Close();
                        m_ClientSocket.Dispose();
                    }
                    catch (Exception ex2)
                    {
                        Log(string.Format("Close (2nd Exception): {0}", ex2.ToString()));
                    }
                }
                m_ClientSocket = null;
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Transmits data over the current socket connection to the specified endpoint referenced by the local socket object this was instantiated with.
        /// </summary>
        /// <param name="DataToWrite">The byte array containing the data to be transmitted via the socket</param>
        /// <returns>True if the send operation was successfully completed, otherwise false.</returns>
        /// </method>
        /// ==========================================================================================================
        public override bool Transmit(byte[] DataToWrite)
        {
            bool b = false;
            try
            {
                if (bUdp)
                {
                    if (DataToWrite != null)
                    {

                        IPEndPoint pRemoteEP = new IPEndPoint(this.m_ServerAddress, this.m_ServerPortNumber);

                        Socket pSocket = new Socket(pRemoteEP.Address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                        pSocket.BeginSendTo(DataToWrite, 0, DataToWrite.Length, SocketFlags.None, pRemoteEP, new AsyncCallback(OnCompleteWrite), pSocket);
                        b = true;

                    }
                }
                else
                {
                    if (DataToWrite != null)
                    {
                        m_LastSend = m_ClientSocket.BeginSend(DataToWrite, 0, DataToWrite.Length, SocketFlags.None, new AsyncCallback(OnCompleteWrite), m_ClientSocket);
                        b = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_RxThreadStop = true;
                Log(string.Format("Transmit: {0}", ex.ToString()));
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
            }
            return b;
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Handles the completion of the asynchronous get host end point call
        /// </summary>
        /// <param name="asyncResult">The asynchronous state object representing the status of the method call</param>
        /// </method>
        /// ==========================================================================================================
        protected override void OnCompleteRead(IAsyncResult asyncResult)
        {
            try
            {
                ClientStateObject rs = (ClientStateObject)asyncResult.AsyncState;
                Socket socket = rs.m_Socket;

                if (socket.Connected)
                {
                    Int32 size = socket.EndReceive(asyncResult);
                    if (size > 0)
                    {
                        rs.m_Store.AddRange(rs.m_buffer.Take(size));
                        m_totalBytesRead += rs.m_Store.Count;

                        // queue the data for the application layer, which is updated by the receive thread
                        byte[] bytes = rs.m_Store.ToArray();
                        AddToDataQueue(bytes);
                        rs.m_Store.Clear();
                    }
                    if (size == 0 && !m_bClose)
                    {
                        // The far end has closed the link.
                        ConnectionUpdate(ConnectionStatus.ConnectFailed);
                    }
                    else if (rs.m_Socket.Connected && !m_bClose)
                    {
                        // Start another recv
                        SocketError error = SocketError.Success;
                        rs.m_Socket.BeginReceive(rs.m_buffer, 0, ClientStateObject.BufferSize, SocketFlags.None, out error, new AsyncCallback(this.OnCompleteRead), rs);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A read left over from a socket that Open has since replaced tells nothing about
                // the new one.
                ClientStateObject old = asyncResult.AsyncState as ClientStateObject;
                if (old != null && old.m_Socket != m_ClientSocket)
                {
                    return;
                }
                m_RxThreadStop = true;
                Log(string.Format("OnCompleteRead: {0}", ex.ToString()));
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Passes queued received data to the application layer until the thread is stopped
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        private void RxThreadProcess()
        {
            byte[] bytes = null;
            while (!m_RxThreadStop)
            {
                if (m_bRxCollection.TryTake(out bytes, 1000))
                {
                    DataReceived(ref bytes);
                }
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Adds received data to the queue processed by the receive thread
        /// </summary>
        /// <param name="bArray">The received data</param>
        /// </method>
        /// ==========================================================================================================
        protected void AddToDataQueue(byte[] bArray)
        {
            m_bRxCollection.Add(bArray);
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Handles the completion of the asynchronous write operation called by the socket send method
        /// </summary>
        /// <param name="asyncResult">The asynchronous state object representing the status of the method call</param>
        /// </method>
        /// ==========================================================================================================
        protected override void OnCompleteWrite(IAsyncResult asyncResult)
        {
            try
            {
                Socket socket = (Socket)asyncResult.AsyncState;
                Int32 size;
                if (bUdp)
                {
                    size = socket.EndSendTo(asyncResult);
                }
                else
                {
                    size = socket.EndSend(asyncResult);
                }
                this.m_totalBytesSent += size;
                // A UDP send has no connection, so only a TCP socket is checked.
                if (!bUdp && !socket.Connected)
                {
                    ConnectionUpdate(ConnectionStatus.ConnectFailed);
                }
            }
            catch(System.Exception ex)
            {
                // A send that Close waited for ends on a socket that is closed or replaced by now.
                if (m_bClose || asyncResult.AsyncState != m_ClientSocket)
                {
                    return;
                }
                m_RxThreadStop = true;
                Log(string.Format("OnCompleteWrite: {0}", ex.ToString()));
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
            }
        }
    }
}
