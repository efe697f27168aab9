using System;
using System.IO.Ports; 
using System.Threading;
using System.Collections.Generic;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// State reported through PacketSent.
    /// </summary>
    public enum XModemStatus
    {
        Idle,
        AwatingSync,
        Transferring
    }

    /// <summary>
    /// Xmodem status event arguments
    /// </summary>
    public class XModemStatusEventArgs : EventArgs
    {
        public XModemStatus Status;
        public double PercentageComplete;
        public int Error;

        /// <summary>
        /// Constructs a Xmodem status event
        /// </summary>
        /// <param name="eStatus">Xmodem status</param>
        /// <param name="dPercentageComplete">Xmodem completion percentage of transfer</param>
        /// <param name="nError">Error code (zero for no error)</param>
        public XModemStatusEventArgs(XModemStatus eStatus, double dPercentageComplete, int nError)
        {
            Status = eStatus;
            PercentageComplete = dPercentageComplete;
            Error = nError;
        }
    }

    /// <summary>
    /// Implements XModem packet update wrapper. Packet completion percentage can be tracked using
    /// the event PacketSent of that a OnPacketSent handler can be implemented. Client application
    /// should invoke the ReceiveBytes method upon receiving bytes from the hardware (used for
    /// transmission handshak)
    /// </summary>
    public class XModem
    {
        /// <summary>
        /// Constructs a Xmodem instance
        /// </summary>
        /// <param name="TransmitDelegate">Transmission delegate function for the serial port</param> 
        public XModem(Transmit TransmitDelegate)
        {
            m_TransmitDelegate = TransmitDelegate;
        }

        /// <summary>
        /// The return value of the transmit delegate is ignored by every caller in this class.
        /// </summary>
        public delegate bool Transmit(Byte[] data, int length);
        private Transmit m_TransmitDelegate = null;

        /// <summary>
        /// STX marks 1024-byte blocks, the only block size sent.
        /// </summary>
        private readonly byte STX = 0x02;
        private readonly byte EOT = 0x04;
        private readonly byte ACK = 0x06;
        private readonly byte NAK = 0x15;
        private readonly byte CAN = 0x18;
        private readonly byte CTRLZ = 0x1A;

        /// <summary>
        /// Attempts per block, counting the first send.
        /// </summary>
        private readonly ushort MAXRETRANS = 25;
        /// <summary>
        /// Payload per block. xbuff holds 1030 bytes: 3 header bytes, 1024 payload bytes, 2 CRC
        /// bytes and 1 spare.
        /// </summary>
        private readonly int bufsz = 1024;

        /// <summary>
        /// Filled by ReceiveBytes, usually on the serial callback thread, and drained by ReadByte.
        /// All access is under a lock on the queue.
        /// </summary>
        private Queue<byte> m_RxQueue = new Queue<byte>();
        private ManualResetEvent m_RxQueueEvent = new ManualResetEvent(false);

        /// <summary>
        /// XModem completion status event
        /// </summary>
        public event EventHandler<XModemStatusEventArgs> PacketSent;

        /// <summary>
        /// Uploads an image using the pointer to the xmodem object supplied
        /// </summary>
        /// <param name="src">Image source bytes</param>
        /// <param name="srcsz">Size of the image</param>
        /// <param name="nInitialWait_s">Initial wait time for transmission to your serial hardware</param> 
        /// <returns>Returns 0 for successful image upload, -1 for user cancelled transfer and -2 for transfer errors</returns>
        public int XmodemTransmit(Byte[] src, int srcsz, int nInitialWait_s)
        {
            // The default of -2 covers a missing sync character, an unrecognised one, and an
            // exception thrown before a result is set.
            int retVal = -2;
            try
            {
                if (PacketSent != null)
                {
                    // Kick off event indicating the we are awaiting a Start Of Transmission synchronisation from the hardware
                    XModemStatusEventArgs e = new XModemStatusEventArgs(XModemStatus.AwatingSync, 0, 0);
                    PacketSent(this, e);
                }

                // Clear input buffer, then wait for up to the initial wait time for the NAK or C character to arrive
                DiscardInBuffer();
                // The wait is given in seconds and converted to ms. ReadByte returns -1 on
                // timeout.
                int c = ReadByte(nInitialWait_s * 1000);
                if (c >= 0)
                {
                    // If rx C then 16 bit CRC (CCITT)
                    if (c == 'C')
                    {
                        // A crc value of 1 also lengthens every packet by one byte, to 1029
                        // instead of 1028.
                        retVal = startTrans(src, srcsz, 1);
                    } // If NAK do 8 bit chksum
                    else if (c == NAK)
                    {
                        retVal = startTrans(src, srcsz, 0);
                    } // If CAN2 times then cancel the download
                    else if (c == CAN)
                    {
                        // A single CAN is not enough to cancel; a second one must follow within 1
                        // s.
                        c = ReadByte(1000);
                        if (c == CAN)
                        {
                            writeByte(ACK);
                            DiscardInBuffer();
                            retVal = -1;
                        }
                    }
                }
                // Three CANs are sent after every outcome, success included, and then the input is
                // discarded.
                writeByte(CAN);
                writeByte(CAN);
                writeByte(CAN);
                DiscardInBuffer();
            }
            catch (Exception ex)
            {
                // The exception is logged rather than rethrown, and retVal keeps its last value.
                WindowsEvent.Log(ex);
            }
            finally
            {
                if (PacketSent != null)
                {
                    // On success retVal is the non-negative byte count; every negative value is
                    // reported as an error.
                    if (retVal >= 0)
                    {
                        // Fire event to indicate that the transfer is complete
                        XModemStatusEventArgs e = new XModemStatusEventArgs(XModemStatus.Idle, 100.0, 0);
                        PacketSent(this, e);
                    }
                    else
                    {
                        // Fire event to indicate that transfer ended in error
                        XModemStatusEventArgs e = new XModemStatusEventArgs(XModemStatus.Idle, 0.0, retVal);
                        PacketSent(this, e);
                    }
                }
            }
            
            return retVal;
        }

        /// <summary>
        /// Starts the transmission
        /// </summary>
        /// <param name="src"> Image source bytes</param>
        /// <param name="srcsz"> Size of image</param>
        /// <param name="crc"> Error correction</param>
        /// <returns></returns>
        private int startTrans(Byte[] src, int srcsz, int crc)
        {
            if (PacketSent != null)
            {
                // Fire event to indicate that transfer has started
                XModemStatusEventArgs e = new XModemStatusEventArgs(XModemStatus.Transferring, 0.0, 0);
                PacketSent(this, e);
            }

            // The main loop for sending data
            byte[] xbuff = new byte[1030]; // 1024 for XModem + 3 head chars + 2 crc + nul
            // A byte counter, so it wraps from 255 to 0, giving the 8-bit block number.
            byte packetno = 1;
            int i;
            int c = -1;
            int sentbytes = 0;
            int offset = 0;
            int packlength = 0;
            for (; ; )
            {
                xbuff[0] = STX; // Start of 1K Block
                xbuff[1] = packetno; // Packet number
                // For example, block 1 gives 0xFE and block 255 gives 0x00.
                xbuff[2] = (byte)~(packetno); // one's complemented packet number
                // For example, srcsz 2500 gives payloads of 1024, 1024 and then 452 bytes.
                packlength = srcsz - offset;
                if (packlength > bufsz)
                {
                    packlength = bufsz;
                }
                if (packlength <= 0)
                {
                    break; // all data sent, go on to send eot
                }

                // Clearing the payload first keeps bytes from the previous block out of a short
                // last block.
                Array.Clear(xbuff, 3, bufsz);
                Array.Copy(src, offset, xbuff, 3, packlength);

                // Ctrl-Z pad the last block
                for (int ctrlZ = 3 + packlength; ctrlZ < 3 + bufsz; ++ctrlZ)
                {
                    xbuff[ctrlZ] = CTRLZ;
                }

                // send the block
                if (crc == 1)
                {
                    // The CRC covers only the 1024 payload bytes and is sent high byte first.
                    ushort ccrc = CRC16.CRC16_ccitt(xbuff, 3, bufsz);
                    xbuff[bufsz + 3] = (byte)((ccrc >> 8) & 0xFF);
                    xbuff[bufsz + 4] = (byte)(ccrc & 0xFF);
                }
                else
                {
                    // Byte addition wraps, so the checksum is the payload sum mod 256.
                    byte ccks = 0;
                    for (i = 3; i < bufsz + 3; ++i)
                    {
                        ccks += xbuff[i];
                    }
                    xbuff[bufsz + 3] = ccks;
                }
                // Transmit packet and wait for response
                int errorCount = 0;
                bool sent = false;
                while (errorCount < MAXRETRANS && !sent)
                {
                    ++errorCount;
                    // Sends 1028 bytes with the checksum or 1029 with the CRC.
                    writeBuffer(xbuff, bufsz + 4 + crc);
                    // A timeout, a NAK or any other reply counts as a failed attempt and the same
                    // block is resent.
                    c = ReadByte(1000);
                    if (c >= 0)
                    {
                        if (c == ACK)
                        {
                            ++packetno;
                            // A full 1024 bytes are counted even for a short last block.
                            sentbytes += bufsz;
                            offset += bufsz;
                            sent = true;
                            if (PacketSent != null)
                            {
                                // Fire event to update transmission completion percentage
                                double dPercentComplete = 100.0 * sentbytes / srcsz;
                                XModemStatusEventArgs e = new XModemStatusEventArgs(XModemStatus.Transferring, dPercentComplete, 0);
                                PacketSent(this, e);
                            }
                        }
                        else if (c == CAN)
                        {
                            // Cancel the transfer
                            c = ReadByte(1000);
                            if (c == CAN)
                            {
                                writeByte(ACK);
                                DiscardInBuffer();
                                return -1;
                            }
                        }
                    }
                }

                if (!sent)
                {
                    writeByte(CAN);
                    writeByte(CAN);
                    writeByte(CAN);
                    DiscardInBuffer();
                    return -4; // too many retry error
                }
                
            } // End of For(;;)

            // Up to 10 EOTs are sent, waiting 500 ms after each one for the ACK.
            for (i = 0; i < 10; ++i)
            {
                writeByte(EOT);
                c = ReadByte(500);
                if (c == ACK)
                {
                    break;
                }
            }

            DiscardInBuffer();
            if (c == ACK)
            {
                return sentbytes;
            }
            else
            { 
                return -5;
            }
        }

        /// <summary>
        /// Read a byte from the queue
        /// </summary>
        /// <param name="Timeoutms"></param>
        /// <returns></returns>
        private int ReadByte(int Timeoutms)
        {
            int r;
            // A timeout of -1 waits without limit.
            if (m_RxQueueEvent.WaitOne(Timeoutms))
            {
                lock (m_RxQueue)
                {
                    r = m_RxQueue.Dequeue();
                    // The event is reset only once the queue is empty, so later reads do not block
                    // while bytes remain.
                    if (m_RxQueue.Count == 0)
                    {
                        m_RxQueueEvent.Reset();
                    }
                }
            }
            else
            {
                r = -1;
            }
            return r;
        }

        /// <summary>
        /// Input data from the serial port via callback request
        /// </summary>
        /// <param name="bytes">byte buffer array</param>
        public void ReceiveBytes(byte[] bytes)
        {
            // A null array throws; an empty one is ignored without signalling.
            if (bytes.Length != 0)
            {
                lock (m_RxQueue)
                {
                    foreach (Byte b in bytes)
                    {
                        m_RxQueue.Enqueue(b);
                    }
                    // Setting the event inside the lock keeps it in step with the reset in
                    // ReadByte and DiscardInBuffer.
                    m_RxQueueEvent.Set();
                }
            }
        }

        /// <summary>
        /// Clear all the queue in the buffer
        /// </summary>
        private void DiscardInBuffer()
        {
            // Drops stale replies so the next read sees only bytes that arrive after this point.
            lock (m_RxQueue)
            {
                m_RxQueue.Clear();
                m_RxQueueEvent.Reset();
            }
        }

        private void writeBuffer(Byte[] xbuff, int size)
        {
            m_TransmitDelegate(xbuff, size);
        }

        private void writeByte(Byte b)
        {
            Byte[] txBytes = { b };
            m_TransmitDelegate(txBytes, 1);
        }
    }
}
