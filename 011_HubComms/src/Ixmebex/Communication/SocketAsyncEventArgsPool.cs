/*
 * A lock-guarded stack of SocketAsyncEventArgs, so several threads can return and take reusable
 * socket operation objects. AsyncUserToken holds a socket.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;

namespace Ixmebex.Communication
{
    class SocketAsyncEventArgsPool
    {
        private Stack<SocketAsyncEventArgs> m_pool;

        public SocketAsyncEventArgsPool(int capacity)
        {
            m_pool = new Stack<SocketAsyncEventArgs>(capacity);
        }

        public void Push(SocketAsyncEventArgs item)
        {
            if (item == null) { throw new ArgumentNullException("Items added to a SocketAsyncEventArgsPool cannot be null"); }
            lock (m_pool)
            {
                m_pool.Push(item);
            }
        }

        /// <summary>
        /// Popping an empty pool throws InvalidOperationException from Stack, so check Count first.
        /// </summary>
        public SocketAsyncEventArgs Pop()
        {
            lock (m_pool)
            {
                return m_pool.Pop();
            }
        }

        public int Count
        {
            get { return m_pool.Count; }
        }

    }
    class AsyncUserToken
    {
        public Socket m_Socket;
    }
}
