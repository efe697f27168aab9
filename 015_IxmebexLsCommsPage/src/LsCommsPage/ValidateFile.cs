/*
 * Checks files received over XModem and keeps a list of the names that must be fetched again.
 * ProcessXModem is called for each XModem status. It writes incoming blocks to the transfer stream
 * and reports progress through callbacks supplied to the constructor. When a file finishes, it
 * compares the received byte count with the expected size and then scans the file's content with
 * OnValidateFile. SetCurrentFile must be called before each transfer so that the name and size
 * checked belong to the file just received. OnValidateFile reads the whole file into memory and
 * walks it with a DLE/STX/ETX framing state machine and a running XOR checksum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XModem;
using System.IO;

namespace LsCommsPage
{
    public class ValidateFile
    {
        //=========================================================================
        LSFileDescription m_currentFile;
        /// <summary>
        /// Holds bare file names, not paths. A name is added again each time it fails, so
        /// FailedFileCount counts failures rather than distinct files.
        /// </summary>
        readonly List<string> m_lvFilesToRetry = new List<string>();
        /// <summary>
        /// Directory that is combined with the current file's name to find the received file on
        /// disk.
        /// </summary>
        readonly string m_path;
        bool bCancelRequested;
        private readonly Action StartNextFileTransfer;
        private readonly Action<long, long, string, long> UpdateProgressBar;
        private readonly Action SetCancelText;

        public ValidateFile(Action onStartNextFileTransfer, Action<long, long, string, long> onUpdateProgressBar, Action onSetCancelText, string path)
        //=========================================================================
        {
            StartNextFileTransfer = onStartNextFileTransfer;
            UpdateProgressBar = onUpdateProgressBar;
            SetCancelText = onSetCancelText;

            m_path = path;
        }

        /// <summary>
        /// The name and expected size used when the transfer completes come from this value, so it
        /// must be set before the FILE_RECEIVED status arrives.
        /// </summary>
        public void SetCurrentFile(LSFileDescription file)
        {
            m_currentFile = file;
        }

        public bool AnyFilesToRetry
        {
            get { return m_lvFilesToRetry.Any(); }
        }

        public int FailedFileCount
        {
            get { return m_lvFilesToRetry.Count(); }
        }

        public void ClearFailedFiles()
        {
            m_lvFilesToRetry.Clear();
        }

        public bool HasFileFailed(string name)
        {
            return m_lvFilesToRetry.Contains(name);
        }

        public void ProcessXModem(XModemProperties o, byte[] xData)
        {
            switch (o.Status)
            {
                case XModemStatus.XMODEM_STATUS_FILE_RECEIVED:
                    if (o.IOStream != null)
                    {
                        // The stream is disposed before validation so the written data is complete
                        // when OnValidateFile reopens the same file for reading.
                        o.IOStream.Dispose();
                        string filePath = Path.Combine(m_path, m_currentFile.m_sFileName);
                        // Evaluation stops at the first failed test, so a size mismatch skips the
                        // content scan. For example, if 1024 bytes are expected but 1000 arrive,
                        // the name goes straight into the retry list without the file being read.
                        if (o.TotalNoOfBytes != m_currentFile.m_Size ||
                            !OnValidateFile(filePath))
                        {
                            m_lvFilesToRetry.Add(m_currentFile.m_sFileName);
                        }
                    }

                    // A failed file does not stop the sequence; it is only recorded, and the next
                    // transfer still starts.
                    if (!bCancelRequested)
                    {
                        StartNextFileTransfer();
                    }
                    break;
                case XModemStatus.XMODEM_STATUS_RX_IN_PROGRESS:
                    if (xData != null)
                    {
                        if (o.IOStream != null)
                        {
                            o.IOStream.Write(xData, 0, xData.Length);
                        }

                        // Progress is reported only when a block of data arrived, and an empty
                        // name is passed when there is no open stream.
                        UpdateProgressBar(o.NoOfBytesRx, o.TotalNoOfBytes, o.IOStream != null ? o.IOStream.Name : string.Empty, o.TotalNumberOfRxRetries);
                    }
                    break;
                // On cancel the stream is released and no next transfer is started from here.
                case XModemStatus.XMODEM_STATUS_CANCEL_OR_NO_BUPORT:
                    if (o.IOStream != null)
                    {
                        o.IOStream.Dispose();
                    }

                    SetCancelText();
                    break;
            }
        }

        #region Inner classes

        /// <summary>
        /// Keeps a running XOR of the bytes inside a frame and remembers the value before the
        /// latest byte, so Rewind can drop the final checksum byte. Example with data 01 02 and
        /// checksum 03: the XOR is 01, then 03, then 00. Rewind restores 03, which equals the last
        /// byte, so IsValid is true.
        /// </summary>
        class HoldChecksum
        {
            /// <summary>
            /// The scan stops with an error once this many bytes have been counted since the last
            /// Reset. Equality is enough because the count is checked after every byte.
            /// </summary>
            const uint MAX_BUFFER_LENGTH = 24576;
            byte m_oldChecksum;
            byte m_currentChecksum;
            byte m_lastPacketByte;
            uint m_messageSize;

            public HoldChecksum()
            {
                m_messageSize = m_oldChecksum = m_currentChecksum = 0;
            }

            public void Update(byte b)
            {
                m_messageSize++;
                m_oldChecksum = m_currentChecksum;
                m_lastPacketByte = b;
                m_currentChecksum ^= b;
            }

            public void Reset()
            {
                m_messageSize = m_oldChecksum = m_currentChecksum = 0;
            }

            public bool IsLongEnough
            {
                // The count includes the checksum byte, so a frame needs at least two data bytes
                // plus the checksum.
                get { return m_messageSize >= 3; }
            }

            public bool IsMaxDataLength
            {
                get { return m_messageSize == MAX_BUFFER_LENGTH; }
            }

            public void Rewind()
            {
                m_currentChecksum = m_oldChecksum;
            }

            public bool IsValid
            {
                get { return m_lastPacketByte == m_currentChecksum; }
            }
        };

        /// <summary>
        /// Intermediate outcomes of the frame scan; only eMSG_FOUND at the end of the scan makes
        /// the file valid.
        /// </summary>
        public enum MultiplexError
        {
            eMSG_FOUND = 0,
            eMSG_DLE_DLE_NOT_FOUND,
            eMSG_STX_ETX_PAIR_NOT_FOUND,
            eMSG_STX_ETX_PAIR_FOUND,
            eMSG_CHKSUM_ERR,
            eMSG_DATA_LENGTH_ERR,
            eMSG_DATA_LENGTH_MAX_ERR,
            eMSG_NOT_FOUND,
        };

        #endregion

        //=========================================================================
        public static bool OnValidateFile(string file)
        //=========================================================================
        {
            // Starting at not-found means a file with no complete frame, including an empty one,
            // is rejected.
            MultiplexError check = MultiplexError.eMSG_NOT_FOUND;
            bool isDLE = false;
            bool isSTX = false;
            HoldChecksum checksum = new HoldChecksum();

            uint foundCount = 0;

            // The whole file is loaded into a list before any framing is checked.
            FileStream stream = File.OpenRead(file);
            long length = stream.Length;

            var bytes = new List<byte>();

            while (bytes.Count < length)
            {
                byte userdata = Convert.ToByte(stream.ReadByte());

                bytes.Add(userdata);
            }

            stream.Close();

            foreach (byte current in bytes)
            {
                switch (current)
                {
                    // A DLE then STX opens a frame and clears the checksum. A second open while a
                    // frame is still open is a framing error. An STX not preceded by DLE is
                    // treated as ordinary data.
                    case (byte)MultiplexMessageID.STX:
                        if (isDLE)
                        {
                            if (isSTX)
                            {
                                check = MultiplexError.eMSG_STX_ETX_PAIR_NOT_FOUND;
                            }

                            isDLE = false;
                            isSTX = true;
                            checksum.Reset();
                        }
                        else
                        {
                            checksum.Update(current);
                        }
                        break;

                    // A DLE then ETX closes a frame. Rewind takes the last byte, the checksum, out
                    // of the XOR so that IsValid can compare the two.
                    case (byte)MultiplexMessageID.ETX:
                        if (isDLE)
                        {
                            if (!isSTX)
                            {
                                check = MultiplexError.eMSG_STX_ETX_PAIR_NOT_FOUND;
                            }
                            else if (checksum.IsLongEnough)
                            {
                                check = MultiplexError.eMSG_STX_ETX_PAIR_FOUND;
                            }
                            else
                            {
                                check = MultiplexError.eMSG_DATA_LENGTH_ERR;
                            }

                            isDLE = false;
                            isSTX = false;
                            checksum.Rewind();
                        }
                        else
                        {
                            checksum.Update(current);
                        }
                        break;

                    // A single DLE arms the prefix, and a doubled DLE stands for one literal DLE
                    // data byte.
                    case (byte)MultiplexMessageID.DLE:
                        if (!isDLE)
                        {
                            isDLE = true;
                        }
                        else
                        {
                            isDLE = false;
                            checksum.Update(current);
                        }
                        break;

                    // A DLE followed by any byte other than STX, ETX or DLE is a framing error.
                    default:
                        if (isDLE)
                        {
                            isDLE = false;
                            check = MultiplexError.eMSG_DLE_DLE_NOT_FOUND;
                        }
                        checksum.Update(current);
                        break;
                }

                // Bytes outside frames are also counted until the next STX resets the count, so
                // long gaps between frames can hit this limit too.
                if (checksum.IsMaxDataLength)
                {
                    check = MultiplexError.eMSG_DATA_LENGTH_MAX_ERR;
                }

                // A good frame turns the state into eMSG_FOUND and scanning continues with the
                // next frame. A bad checksum or any error ends the loop with that error state.
                if (check == MultiplexError.eMSG_STX_ETX_PAIR_FOUND)
                {
                    //found message
                    foundCount++;
                    if (checksum.IsValid)
                    {
                        check = MultiplexError.eMSG_FOUND;
                        continue;
                    }

                    check = MultiplexError.eMSG_CHKSUM_ERR;
                    //quit at this point
                    break;
                }
                else if (check == MultiplexError.eMSG_DLE_DLE_NOT_FOUND
                    || check == MultiplexError.eMSG_STX_ETX_PAIR_NOT_FOUND
                    || check == MultiplexError.eMSG_DATA_LENGTH_ERR)
                {
                    // framing error, so quit loop
                    break;
                }
                else if (check == MultiplexError.eMSG_DATA_LENGTH_MAX_ERR)
                {
                    // data length will be out of buffer length, so quit loop 
                    break;
                }
            }
            // The result is true only if the last complete frame had a valid checksum and no error
            // followed it.
            return (check == MultiplexError.eMSG_FOUND);
        }
    }
}
