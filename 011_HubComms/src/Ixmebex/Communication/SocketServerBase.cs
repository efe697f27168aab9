using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;

namespace Ixmebex.Communication
{
    /// <summary>
    /// This class creates a single large buffer which can be divided up and assigned to SocketAsyncEventArgs objects for use
    /// with each socket I/O operation.  
    /// This enables buffers to be easily reused and guards against fragmenting heap memory.
    /// 
    /// To avoid the risk of heap fragmentation on .NET and excessive garbage collection impacting performance, the recommended way to 
    /// create separate buffers for each socket operation is to create one large byte[] buffer that is not pinned and sub-divide it into separate buffers for each socket I/O operation.
    /// One large array is pinned and used repeatedly for all socket operations on the path from user-mode to OS kernel space.
    /// However, since the buffers allocated from the large byte[] block don't have to be pinned by the SocketAsyncEventArgs below the coverage threshhold that would cause them to be pinned.
    /// Since the byte[] block gets allocated during application initialization before the memory is fragmented it should always be available when application needs it.
    /// The means that for every active SocketAsyncEventArgs object during operation, there is a portion of a larger, 
    /// shared byte[] buffer assigned to it.
    /// </summary>
    class BufferManager
    {
        /// <summary>
        /// Total number of bytes in the buffer block.
        /// </summary>
        private int m_numBytes;

        /// <summary>
        /// The underlying byte array maintained by the Buffer Manager.
        /// </summary>
        private byte[] m_buffer;

        /// <summary>
        /// Stack of startindex offsets for the buffer, allowing the block to be divided up into smaller sections when paired with SocketAsyncArgs objects.
        /// </summary>
        private Stack<int> m_freeIndexPool;

        /// <summary>
        /// keeps track of the next available byte to be assigned in the buffer block.
        /// </summary>
        private int m_currentIndex;

        /// <summary>
        /// Size in bytes allocated to the buffer
        /// </summary>
        private int m_bufferSize;

        /// <summary>
        /// Creates a new instance of teh <see cref="BufferManager"/> class
        /// </summary>
        /// <param name="totalBytes">Sized in bytes to be allocated to the buffer</param>
        /// <param name="bufferSize">A read buffer size for a single socket operation on an accepted server</param>
        public BufferManager(int totalBytes, int bufferSize)
        {
            m_numBytes = totalBytes;
            m_currentIndex = 0;
            m_bufferSize = bufferSize;
            m_freeIndexPool = new Stack<int>();
        }

        /// <summary>
        /// Allocates a buffer used by the socket read endpoints and accepted client connections
        /// </summary>
        public void InitBuffer()
        {
            // Create one large buffer block.  We'll divide this into smaller
            // buffers for respective use on SocketAsyncEventArgs objects.
            m_buffer = new byte[m_numBytes];
        }

        /// <summary>
        /// Assigns a segment of the buffer block to a SocketAsyncEventArgs
        /// </summary>
        /// <param name="args">A <see cref="SocketAsyncEventArgs"/> instance</param>
        /// <returns>True if the buffer assignment was successful, otherwise false</returns>
        public bool SetBuffer(SocketAsyncEventArgs args)
        {
            // Reserve a section of the buffer if possible.
            if (m_freeIndexPool.Count > 0)
            {
                int nIndex = m_freeIndexPool.Pop();
                args.SetBuffer(m_buffer, nIndex, m_bufferSize);
            }
            else if (m_currentIndex + m_bufferSize > m_numBytes)
            {
                return false;
            }
            else 
            {
                args.SetBuffer(m_buffer, m_currentIndex, m_bufferSize);
                m_currentIndex += m_bufferSize;
            }

            return true;
        }

        /// <summary>
        /// Removes the buffer from a <see cref="SocketAsyncEventArgs"/> instance and returns it to the pool of available buffer sections
        /// </summary>
        /// <param name="args"><see cref="SocketAsyncEventArgs"/> instance containing the buffer to be removed</param>
        public void FreeBuffer(SocketAsyncEventArgs args)
        {
            m_freeIndexPool.Push(args.Offset);
            args.SetBuffer(null, 0, 0);
        }
    }

    /// <summary>
    /// Represents a pool of P SocketAsyncEventArgs Objects used for reading data from a stream; manages the stacks and pools of reusable arguments used by the Server instance
    /// </summary>
    class SocketAsyncEventArgsPool
    {
        /// <summary>
        /// Pool of SocketAsyncEventArgs
        /// </summary>
        private Stack<SocketAsyncEventArgs> m_pool;

        /// <summary>
        /// Initialise the object pool the the specified amount of <see cref="SocketAsyncEventArgs"/> objects
        /// </summary>
        /// <param name="capacity">The maximum number of <see cref="SocketAsyncEventArgs"/> instances that the allocated pool can hold</param>
        public SocketAsyncEventArgsPool(Int32 capacity)
        {
            m_pool = new Stack<SocketAsyncEventArgs>(capacity);
        }

        /// <summary>
        /// Adds a <see cref="SocketAsyncEventArgs"/> instance to the pool
        /// </summary>
        /// <param name="item">The <see cref="SocketAsyncEventArgs"/> instance to added to the pool</param>
        public void Push(SocketAsyncEventArgs item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("Items added to the pool cannot be null");
            }
            lock (m_pool)
            {
                m_pool.Push(item);
            }
        }

        public SocketAsyncEventArgs Pop()
        {
            lock (m_pool)
            {
                return m_pool.Pop();
            }
        }

        /// <summary>
        /// Gets the number of <see cref="SocketAsyncEventArgs"/> instances currently in the pool
        /// </summary>
        public Int32 Count
        {
            get { return m_pool.Count; }
        }
    }

    /// <summary>
    /// Represents a token wrapper for managing user state between async socket operations.
    /// </summary>
    public class AsyncUserToken
    {
        public AsyncUserToken()
        {

        }

        /// <summary>
        /// Creates a new instance of the <see cref="AsyncUserToken"/> class
        /// </summary>
        /// <param name="socket">Initialises the <see cref="Socket"/> object to be wrapped by the token</param>
        public AsyncUserToken(Socket socket)
        {
            m_Socket = socket;
        }

        /// <summary>
        /// The <see cref="Socket"/> object wrapped by this instance of the <see cref="AsyncUserToken"/> class
        /// </summary>
        public Socket m_Socket { set; get; }

        /// <summary>
        /// Zero-byte receives in a row on this connection; the connection is closed at the tenth
        /// </summary>
        public ushort m_CountForZeroBytesReceived;
    }

    /// <summary>
    /// Represents an asynchronous server operation, which is used to create and initialise server sockets
    /// </summary>
    public class SocketServer : NetworkClientBase
    {
        /// <summary>
        /// Number of connections that are made instantiated in the <see cref="SocketServer"/> object
        /// </summary>
        private int m_numConnections;

        /// <summary>
        /// Buffer
        /// </summary>
        private BufferManager m_bufferManager;

        /// <summary>
        /// Number of socket operations per connection to pre-allocate buffers for
        /// </summary>
        private const int opsToPreAlloc = 8;

        /// <summary>
        /// The listen socket (bind to Any)
        /// </summary>
        private Socket listenSocket;

        /// <summary>
        /// Pool of re-usable SocketAsyncEventArgs objects for write/read socket operations
        /// </summary>
        private SocketAsyncEventArgsPool m_readWritePool;

        /// <summary>
        /// counter that keeps track of client connections
        /// </summary>
        private int m_numConnectedSockets;

        /// <summary>
        /// Class representing the guarantee of synchronous access to a pool of resources
        /// </summary>
        private Semaphore m_maxNumberAcceptedClients;

        /// <summary>
        /// Buffer read size for a single socket operation on an accepted server
        /// </summary>
        private const int c_nBufferSize = 4096;
        
        private List<Socket> m_lClientSockets;

        private IPEndPoint m_LocalEndPoint;

        /// ==========================================================================================================
        /// <method type="constructor">
        /// <summary>
        /// Creates a new instance of the <see cref="SocketServer"/> class
        /// </summary>
        /// <param name="MaxConnections">The maximum number of sockets to allow asynchronous access to</param>
        /// <param name="ipAddress">The IP address for the local endpoint to be associated with a server socket</param>
        /// <param name="nPort">The port number for the local endpoint to be associated with a server socket</param> 
        /// </method>
        /// ==========================================================================================================
        public SocketServer(int MaxConnections, IPAddress ipAddress, int nPort) : base(ipAddress, nPort)
        {
            m_totalBytesRead = 0;
            m_numConnectedSockets = 0;
            m_numConnections = MaxConnections;
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Creates and initialises an instance of the <see cref="SocketServer"/> object
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        public void Init()
        {
            // Allocate buffers such that the most possible numbner of concurrent operations can be performed on the socket.
            m_bufferManager = new BufferManager(c_nBufferSize * m_numConnections * opsToPreAlloc, c_nBufferSize);
            m_readWritePool = new SocketAsyncEventArgsPool(m_numConnections * opsToPreAlloc);
            m_maxNumberAcceptedClients = new Semaphore(m_numConnections, m_numConnections);
            m_lClientSockets = new List<Socket>();

            // Allocate the buffer
            m_bufferManager.InitBuffer();

            // Pre-Allocate a set of reusable SocketAsyncEventArgs
            for (int i = 0; i < m_numConnections * opsToPreAlloc; i++)
            {
                SocketAsyncEventArgs readWriteEventArg = new SocketAsyncEventArgs();
                readWriteEventArg.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);
                readWriteEventArg.UserToken = new AsyncUserToken();
                m_bufferManager.SetBuffer(readWriteEventArg);
                Log(string.Format("initialising buffers Push {0}", m_readWritePool.Count));
                // Add the SocketAsyncEventArg to the pool
                m_readWritePool.Push(readWriteEventArg);
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Start TCP Hub SocketServer
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        public void Start(IPEndPoint localEndPoint)
        {
            // Create the socket which listens for incoming connections.
            listenSocket = new Socket(localEndPoint.AddressFamily, bUdp ? SocketType.Dgram : SocketType.Stream, bUdp ? ProtocolType.Udp : ProtocolType.Tcp);
            if (bUdp)
            {
                listenSocket.Bind(localEndPoint);
                EndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, m_ServerPortNumber);
                Log(string.Format("SocketUdp {0} Listening Pop {1}", m_ServerPortNumber, m_readWritePool.Count));

                // Post a receive on a UDP channel before we start accepting clients
                SocketAsyncEventArgs asyncEventArgs = m_readWritePool.Pop();
                ((AsyncUserToken)asyncEventArgs.UserToken).m_Socket = listenSocket;
                listenSocket.BeginReceiveFrom(asyncEventArgs.Buffer, asyncEventArgs.Offset, asyncEventArgs.Count, SocketFlags.None, ref remoteEndPoint, new AsyncCallback(OnCompleteRead), asyncEventArgs);
            }
            else
            {
                try
                {
                    // associate the socket with the local endpoint
                    listenSocket.Bind(localEndPoint);

                    // Start and start the listener with a backlog for pending connections set to maximum.
                    Log(string.Format("Server Port {0} starting, to support {1} connections", listenSocket.LocalEndPoint.ToString(), m_numConnections));

                    // register the connection with the state machine
                    ConnectionUpdate(ConnectionStatus.Disconnected);

                    // Start the socket
                    listenSocket.Listen(100);

                    // Post accept an async accept operation
                    StartAccept(null);
                }
                catch (System.Exception e)
                {
                    Log("Winsock error: " + e.ToString());
                    if (e is SocketException)
                    {
                        SocketException socketException = e as SocketException;
                        Log(socketException.SocketErrorCode.ToString());

                        //  10048, address already in use
                        if (socketException.SocketErrorCode == SocketError.AddressAlreadyInUse)
                        {
                            listenSocket.Close();
                            listenSocket.Dispose();
                            listenSocket = null;
                        }
                    }
                    ConnectionUpdate(ConnectionStatus.ConnectFailed);
                }
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Stop TCP Hub SocketServer
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        public void Stop()
        {
            try
            {
                if (listenSocket != null)
                {
                    Log(string.Format("Server Port {0} stopping, with {1} connections", m_LocalEndPoint.ToString(), m_numConnectedSockets));
                    try
                    {
                        lock (m_lClientSockets)
                        {
                            // close down all the socket connections
                            foreach (Socket ts in m_lClientSockets)
                            {
                                CloseClientSocket(ts);
                            }
                            // clear down the list
                            m_lClientSockets.Clear();
                        }

                        // disable the socket
                        listenSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (System.Exception e)
                    {
                        Log(e.ToString());
                    }

                    // close and dispose the listen socket
                    listenSocket.Close();
                    listenSocket.Dispose();

                    // mark as zero
                    listenSocket = null;
                }
            }
            catch (System.Exception e)
            {
                Log(e.ToString());
            }

            ConnectionUpdate(ConnectionStatus.Disconnected);
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Begins an operation to accept a connection request from the server
        /// </summary>
        /// <param name="acceptEventArg">The context <see cref="SocketAsyncEventArgs"/> object to be used for the asynchronous accept operation</param>
        /// </method>
        /// ========================================================================================================== 
        public void StartAccept(SocketAsyncEventArgs acceptEventArg)
        {
            if (acceptEventArg == null)
            {
                acceptEventArg = new SocketAsyncEventArgs();
                acceptEventArg.Completed += new EventHandler<SocketAsyncEventArgs>(AcceptEventArg_Completed);
            }
            else
            {
                // socket must be cleared since the context object is being reused
                acceptEventArg.AcceptSocket = null;
            }

            // waiting until the maximum number of allocated resources is available.
            this.m_maxNumberAcceptedClients.WaitOne();
            try
            {
                if (!listenSocket.AcceptAsync(acceptEventArg))
                {
                    ProcessAccept(acceptEventArg);
                }
            }
            catch (Exception e)
            {
                Log(string.Format("Server StartAccept exception - {0}", e.ToString()));
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Event handler raised by the asynchronous accept operation
        /// </summary>
        /// <param name="sender">The origin of the event</param>
        /// <param name="e">Arguments for the <see cref="AcceptEventArg_Completed"/> event. 
        /// This is the <see cref="SocketAsyncEventArgs"/> received by the <see cref="StartAccept"/> method as a parameter, 
        /// which allows the completed event method to use the context object to access methods and properties of the instantiating <see cref="SocketServer"/>.
        /// Unless the <see cref="SocketAsyncEventArgs.AcceptSocket"/> is cleared, the last assigned value is assumed to belong to the new client connection.</param>
        /// </method>
        /// ==========================================================================================================    
        private void AcceptEventArg_Completed(object sender, SocketAsyncEventArgs e)
        {
            ProcessAccept(e);
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Process Method for a request to accept a socket connection
        /// </summary>
        /// <param name="e">Context object passed by the asynchronous <see cref="StartAccept"/> method, used to access the <see cref="Socket"/> to be accepted.
        /// Unless the <see cref="SocketAsyncEventArgs.AcceptSocket"/> is cleared and the other socket assignments are cleared, the last assigned
        /// socket is assumed the new client connection</param>
        /// </method>
        /// ==========================================================================================================
        private void ProcessAccept(SocketAsyncEventArgs e)
        {
            try
            {
                if (e.AcceptSocket != null && e.SocketError == SocketError.Success)
                {
                    // Each time we accept a connection, 
                    // we must increment the count of accepted connections 
                    // to keep track of the number of connections on the server.
                    Interlocked.Increment(ref m_numConnectedSockets);
                    Log(string.Format("Client connection accepted on {0}. There are {1} clients connected to the server", this.m_LocalEndPoint.ToString(), m_numConnectedSockets));
                    ConnectionUpdate(ConnectionStatus.Connected);

                    // Get the accept offset from the using the client socket as the context object (user token)
                    Log(string.Format("Socket {0} Accepted Pop {1}", m_ServerPortNumber, m_readWritePool.Count));
                    SocketAsyncEventArgs readEventArgs = m_readWritePool.Pop();
                    ((AsyncUserToken)readEventArgs.UserToken).m_Socket = e.AcceptSocket;
                    lock (m_lClientSockets)
                    { 
                        m_lClientSockets.Add(e.AcceptSocket);
                    }

                    // As soon as the client is connected, post a receive to the connection
                    if (!e.AcceptSocket.ReceiveAsync(readEventArgs))
                    {
                        ProcessReceive(readEventArgs);
                    }
                    StartAccept(e);
                }
                else
                {
                    Log(string.Format("ProcessAccept called with no connection established.", new object[] { }));
                    ConnectionUpdate(ConnectionStatus.ConnectFailed);

                    // the failed accept gives back its slot, and the next accept is posted
                    m_maxNumberAcceptedClients.Release();
                    StartAccept(e);
                }
            }
            catch (Exception ex)
            {
                Log(string.Format("ProcessAccept({1}): {0}", ex.ToString(), m_ServerPortNumber));
                ConnectionUpdate(ConnectionStatus.ConnectFailed);
                StartAccept(e);
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Event handler raised by the asynchronous send or receive operation
        /// </summary>
        /// <param name="sender">The origin of the event</param>
        /// <param name="e">Arguments for the <see cref="IO_Completed"/> event such as the last asynchronous call to the <see cref="SocketServer"/>.
        /// This is the context <see cref="SocketAsyncEventArgs"/> object returned by the <see cref="StartAccept"/> method as a parameter, 
        /// which allows the completed event method to use access the active <see cref="SocketServer"/>.</param>
        /// </method>
        /// ==========================================================================================================  
        private void IO_Completed(object sender, SocketAsyncEventArgs e)
        {
            switch (e.LastOperation)
            {
                case SocketAsyncOperation.Receive:
                    ProcessReceive(e);
                    break;
                case SocketAsyncOperation.Send:
                    ProcessSend(e);
                    break;
                default:

                    Log(string.Format("The last operation completed on the socket {0} was not a receive or send", m_LocalEndPoint.ToString()));
   
                    break;
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Transmits the data in the buffer asynchronously over the existing socket connection to the specified endpoint referenced by the local socket object this was instantiated with.
        /// </summary>
        /// <param name="bData">The byte array containing the data to be transmitted via the socket</param>
        /// <returns>True if the send operation was successfully initiated by the server, otherwise false.</returns>
        /// </method>
        /// ==========================================================================================================
        public override bool Transmit(byte[] bData)
        {
            bool b = false;
            SocketAsyncEventArgs sendEventArgs;

            try
            {
                // Check the buffer is assigned and not null or empty
                // and confirm a send/receive event on the current connected server before attempting to send any data
                if (m_readWritePool.Count != 0)
                {
                    lock (m_lClientSockets)
                    {
                        // Pop off a sending socket from the client pool
                        foreach (Socket sock in m_lClientSockets)
                        {
                            // Data longer than one segment goes out in segment-sized pieces
                            for (int nOffset = 0; nOffset < bData.Length; nOffset += c_nBufferSize)
                            {
                                int nLen = Math.Min(c_nBufferSize, bData.Length - nOffset);
                                sendEventArgs = m_readWritePool.Pop();
                                Array.Copy(bData, nOffset, sendEventArgs.Buffer, sendEventArgs.Offset, nLen);

                                // Keep this args' own segment of the shared buffer, sized to the data
                                sendEventArgs.SetBuffer(sendEventArgs.Offset, nLen);

                                // Issue the send operation on the connected server
                                ((AsyncUserToken)sendEventArgs.UserToken).m_Socket = sock;

                                // Send the buffer content to the server, if synchronous completion raise the  otherwise we wait for callback completion
                                if (!sock.SendAsync(sendEventArgs))
                                {
                                    ProcessSend(sendEventArgs);
                                }
                            }
                            b = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                try
                {
                    Log(string.Format("Transmit failed on the socket {0}:{1} {2}", m_ServerAddress, m_ServerPortNumber, e.ToString()));
                }
                catch (Exception ex)
                {
                    Log(string.Format("Transmit failed on socket {0} {1}, listen Socket invalid {2}", m_ServerAddress, m_ServerPortNumber, ex.ToString()));
                }
            }
            return b;
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Process Method for a receipt which has completed.
        /// </summary>
        /// <param name="e">Context object passed to the receive operation, used to access the object that received the data from the connected client</param>
        /// </method>
        /// ==========================================================================================================
        private void ProcessReceive(SocketAsyncEventArgs e)
        {
            try
            {
                AsyncUserToken token = (AsyncUserToken)e.UserToken;
                if ((e.SocketError == SocketError.Success) && token.m_Socket.Connected && token.m_CountForZeroBytesReceived != 10)
                {
                    // it contains the number of bytes received
                    if (e.BytesTransferred > 0)
                    {
                        // reset this to zero if we are receiving bytes
                        token.m_CountForZeroBytesReceived = 0;

                        // interlocked update of total bytes which have been read
                        Interlocked.Add(ref m_totalBytesRead, e.BytesTransferred);

                        // convert the received bytes to a list of bytes
                        // list is a serial structure that allows removal of items from the start before they are put into the application buffer
                        byte[] bytes = e.Buffer.ToList<byte>().GetRange(e.Offset, e.BytesTransferred).ToArray();

                        // update the application layer
                        DataReceived(ref bytes);
                    }
                    else
                    {
                        token.m_CountForZeroBytesReceived++;
                    }
                    // Issue a receive from the socket that has been passed us
                    if (!token.m_Socket.ReceiveAsync(e))
                    {
                        ProcessReceive(e);
                    }
                }
                else
                {
                    // if we get called back from the receive call, but the error is not success, drop and close the socket that has been passed to us. 
                    token.m_CountForZeroBytesReceived = 0;
                    CloseClientSocket(e);
                }
            }
            catch (Exception ex)
            {
                Log(string.Format("ProcessReceive({1}): {0}", ex.ToString(), m_ServerPortNumber));
                CloseClientSocket(e);
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Process Method for transmission which has completed
        /// </summary>
        /// <param name="e">Context object passed to the send/receive operation, used to access the errors at the asynchronous boundary.</param>
        /// </method>
        /// ==========================================================================================================
        private void ProcessSend(SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success)
            {
                Interlocked.Add(ref m_totalBytesSent, e.BytesTransferred);

                // return the a context object to the pool as it is no longer used.
                m_readWritePool.Push(e);
            }
            else
            {
                CloseClientSocket(e);
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Close the socket and decrement the count of connections
        /// 
        /// Any code paths that end up at any method which releases or follows any of the cases in the try-catch will emit an object exception without the protection of the try-catch block.
        /// Since it no longer guards public methods in from emitting exceptions, this logic needs rework in the future to ensure performance including try-catch blocks is addressed
        /// </summary>
        /// <param name="e">Context object passed to the send/receive operation, used to access the errors at the asynchronous boundary.</param>
        /// </method>
        /// ==========================================================================================================
        private void CloseClientSocket(SocketAsyncEventArgs e)
        {
            AsyncUserToken token = e.UserToken as AsyncUserToken;
            Log(string.Format("Closing Client Reason - {0}", e.SocketError.ToString()));

            // At this point the socket has already been dereferenced
            try
            {
                lock (m_lClientSockets)
                {
                    m_lClientSockets.Remove(token.m_Socket);
                }
                token.m_Socket.Shutdown(SocketShutdown.Send);
            }
            catch (Exception)
            {
                Log(string.Format("Client disconnected from Server {0}", this.m_LocalEndPoint.ToString()));
            }

            //Close the socket associated with the client
            token.m_Socket.Close();

            // decrement the connected clients count, ensuring we dont decrement to -1 by mistake
            if (m_numConnectedSockets > 0)
            {
                Interlocked.Decrement(ref m_numConnectedSockets);
                // Release the semaphore for the resource.
                m_maxNumberAcceptedClients.Release();
            }
            Log(string.Format("A client has been disconnected from the server. There are {0} clients connected to the server", m_numConnectedSockets));

            if (m_numConnectedSockets == 0)
            {
                ConnectionUpdate(ConnectionStatus.Disconnected);
            }
            // free the SocketAsyncEventArg so they can be reused by another client
            Log(string.Format("Socket {0} Spare buffers {1}", m_ServerPortNumber, m_readWritePool.Count));
            m_readWritePool.Push(e);
        }

        // ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Close the current socket, this is used by the exit command where we are closing from the pool of server sockets.
        /// </summary>
        /// <param name="s">Socket to be closed from the server that is about to terminate.</param>
        /// </method>
        /// ==========================================================================================================
        private void CloseClientSocket(Socket s)
        {
            // Close the socket associated with the client
            try
            {
                s.Shutdown(SocketShutdown.Send);
            }
            catch (System.Exception)
            {
            }
            s.Close();

            // decrement the counter keeping track of the total number of connections for the server

            // decrement the connected clients count
            Interlocked.Decrement(ref m_numConnectedSockets);

            // Release the semaphore for the resource.
            this.m_maxNumberAcceptedClients.Release();
            Log(string.Format("the Server has disconnected from the client. There are {0} clients connected to the server", m_numConnectedSockets));
        }
        
        /// <method type="function">
        /// <summary>
        /// Queries the state of the connection to return whether or not the connection is still open
        /// </summary>
        /// <returns>True if the connection is still open, otherwise false.</returns>
        /// </method>
        /// ==========================================================================================================
        public override bool IsOpen()
        {
            return (m_numConnectedSockets > 0);
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Begins execution of a server that has been initialised.
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        public override void Open()
        {
            // For a server application we would expect to use IPAddress.Any
            String sMyHost = System.Net.Dns.GetHostName();
            IPAddress[] addresses = Dns.GetHostAddresses(sMyHost);
            IPAddress localIP = addresses[0];

            IPEndPoint localEndPoint = new IPEndPoint(m_ServerAddress, m_ServerPortNumber);

            // This is used on Close, but it is not known when its not valid
            m_LocalEndPoint = localEndPoint;

            Start(localEndPoint);
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Closes the current server by stopping what has been performed on the call to open
        /// </summary>
        /// </method>
        /// ==========================================================================================================
        public override void Close()
        {
            Stop();
        }

        /// <method type="function">
        /// <summary>
        /// Handles the completion of the asynchronous read operation called by the socket reception method
        /// </summary>
        /// <param name="asyncResult">The asynchronous state object representing the status of the method call</param>
        /// </method>
        /// ==========================================================================================================
        protected override void OnCompleteRead(IAsyncResult asyncResult)
        {
            SocketAsyncEventArgs asyncEventArgs = (SocketAsyncEventArgs)asyncResult.AsyncState;
            Socket listenSocket = ((AsyncUserToken)asyncEventArgs.UserToken).m_Socket;

            try
            {
                // Get the data that just arrived and repost a new receive
                EndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
                int bytesTransferred = listenSocket.EndReceiveFrom(asyncResult, ref remoteEndPoint);
                if (bytesTransferred > 0)
                {
                    // interlocked update of total bytes which have been read
                    Interlocked.Add(ref m_totalBytesRead, bytesTransferred);
                    Log(string.Format("The UDP server has read a total of {0} bytes from {1}", m_totalBytesRead, remoteEndPoint.ToString()));

                    // convert the received bytes to a list of bytes
                    // list is a serial structure that allows removal of items from the start before they are put into the application buffer
                    byte[] bytes = asyncEventArgs.Buffer.ToList<byte>().GetRange(asyncEventArgs.Offset, bytesTransferred).ToArray();
                    DataReceived(ref bytes);
                }

                listenSocket.BeginReceiveFrom(asyncEventArgs.Buffer, asyncEventArgs.Offset, asyncEventArgs.Count, SocketFlags.None, ref remoteEndPoint, new AsyncCallback(OnCompleteRead), asyncEventArgs);
            }
            catch (System.Exception ex)
            {
                // Closing the port ends its pending receive with an error, and no receive is
                // posted again.
                Log(string.Format("OnCompleteRead: {0}", ex.ToString()));
            }
        }

        /// ==========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Not used by the server; completed sends are handled by <see cref="ProcessSend"/>
        /// </summary>
        /// <param name="asyncResult">The asynchronous state object representing the status of the method call</param>
        /// </method>
        /// ==========================================================================================================
        protected override void OnCompleteWrite(IAsyncResult asyncResult)
        {
        }
    }
}
