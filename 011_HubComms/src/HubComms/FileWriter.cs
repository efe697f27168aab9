/*
 * Writes log data to files as raw binary, a hex dump or ASCII text, and rotates the files by age.
 * GenericWriter owns the open writer and formats each chunk according to the current file type.
 * FileWriter decides when a file is opened and names it from its open time and suffix. It closes
 * the file when it gets too old, when logging stops, or when its folder, suffix or type changes,
 * so the next Write opens a fresh file. Every writer registers itself in one shared static list,
 * which lets Flush close all open files at once. Static helpers resolve the shared data folder and
 * forward messages to an optional error sink.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Ixmebex.HubHelper;
using System.Security.AccessControl;

namespace HubComms
{
    /// <summary>
    /// Log Files
    /// </summary>
    public abstract class GenericWriter
    {
        /// <summary>
        /// Shared by all writers: each constructor adds itself here and the finalizer removes it.
        /// </summary>
        protected static List<GenericWriter> s_gwList;
        //---------
        protected string m_strLogFile;
        /// <summary>
        /// Selects both the file extension and how WriteData formats each chunk; a change made
        /// through ChangeType closes the current file first.
        /// </summary>
        protected EFileType m_Type;

        /// <summary>
        /// At most one of these is set at a time, matching the type current when the file was
        /// opened; IsOpen and Locker test them against null.
        /// </summary>
        private TextWriter m_tw;
        private BinaryWriter m_bw;

        /// <summary>
        /// Flush any logs currently being recorded
        /// </summary>
        public static string[] Flush()
        {
            // Closes every open file and returns the paths that were in use; each writer opens a
            // new file on its next Write, because its writer is now null.
            List<string> lsFiles = new List<string>();
            if (s_gwList != null)
            {
                foreach (GenericWriter gw in s_gwList)
                {
                    if (gw.IsOpen())
                    {
                        lsFiles.Add(gw.m_strLogFile);
                        gw.CloseFile();
                    }
                }
            }
            return lsFiles.ToArray();
        }
        public GenericWriter()
        {
            if (s_gwList == null)
            {
                s_gwList = new List<GenericWriter>();
            }
            s_gwList.Add(this);
        }
        ~GenericWriter()
        {
            s_gwList.Remove(this);
        }
        /// <summary>
        /// Close any currently opened file
        /// </summary>
        protected void CloseFile()
        {
            // Nulling the writers is what marks the file as closed: IsOpen, Locker and
            // FileWriter.OpenFile all test for null.
            if (m_tw != null)
            {
                m_tw.Close();
                m_tw = null;
            }
            if (m_bw != null)
            {
                m_bw.Close();
                m_bw = null;
            }
        }
        /// <summary>
        /// Set the type of log files
        /// </summary>
        /// <param name="type">the intended data type</param>
        protected void ChangeType(EFileType type)
        {
            // Only a real change closes the file; setting the same type again through this method
            // keeps it open.
            if (type != m_Type)
            {
                CloseFile();
                m_Type = type;
            }
        }
        /// <summary>
        /// File extension of the log file
        /// </summary>
        /// <returns>extension including the dot</returns>
        protected string GetSuffix()
        {
            // Binary logs get .bin, and hex, text and every other type share .txt.
            string strSuffix = ".txt";
            if (EFileType.BinaryData == m_Type)
            {
                strSuffix = ".bin";
            }
            return strSuffix;
        }
        /// <summary>
        /// Allocate a writer for the type
        /// </summary>
        /// <param name="fs">file stream</param>
        protected bool CreateWriter(FileStream fs)
        {
            bool bOk = true;
            // Text writers are wrapped with TextWriter.Synchronized so that concurrent calls are
            // serialised; the binary writer is not wrapped and relies on the lock that
            // FileWriter.Write takes.
            if (EFileType.BinaryData == m_Type)
            {
                m_bw = new BinaryWriter(fs);
                bOk = (m_bw != null);
            }
            else
            {
                TextWriter tw = new StreamWriter(fs);
                m_tw = TextWriter.Synchronized(tw);
                bOk = (m_tw != null);
            }
            return bOk;
        }
        /// <summary>
        /// Used to lock the correct writer object
        /// </summary>
        /// <returns>object to be used for the lock</returns>
        protected object Locker()
        {
            // Returns null when no file of the current type is open; FileWriter uses this both as
            // the lock object and as its test for whether a file must be opened.
            object obj = null;
            if (EFileType.BinaryData == m_Type)
            {
                obj = m_bw;
            }
            else
            {
                obj = m_tw;
            }
            return obj;
        }
        /// <summary>
        /// Is there a file currently open
        /// </summary>
        /// <returns>TRUE if a writer exists</returns>
        protected bool IsOpen()
        {
            return ((m_bw != null) || (m_tw != null));
        }
        /// <summary>
        /// Write a data chunk in binary
        /// </summary>
        /// <param name="Data">data to write</param>
        private void WriteB(byte[] Data)
        {
            if (m_bw != null)
            {
                m_bw.Write(Data);
                m_bw.Flush();
            }
        }
        /// <summary>
        /// Write a data chunk in text
        /// </summary>
        /// <param name="Data">data to write</param>
        private void WriteText(byte[] Data)
        {
            // The whole chunk is decoded as ASCII and written as one line, then flushed so that
            // readers sharing the file see it at once.
            if (m_tw != null)
            {
                string sLine = "";
                ASCIIEncoding asc = new ASCIIEncoding();
                sLine = asc.GetString(Data);
                m_tw.WriteLine(sLine);
                m_tw.Flush();
            }
        }
        /// <summary>
        /// Formats up to 16 bytes starting at nOffset as one dump line. Each byte gets two
        /// upper-case hex digits and a space, with one extra space after the eighth byte. Then
        /// comes a space and the bytes decoded as ASCII. Bytes past the end are padded with blanks,
        /// so a short last line keeps the same columns. For example, a single byte 0x4A gives "4A",
        /// fifteen blank slots, then " J" and fifteen spaces.
        /// </summary>
        private string GetLineHex(byte[] Data, int nOffset)
        {
            string sLine = "";
            string sDigit = "0123456789ABCDEF";
            byte b0;
            byte b1;
            string sAscii = " ";
            ASCIIEncoding enc = new ASCIIEncoding();
            int nIndex;
            string sChar = "";

            for (int i = 0; i < 16; ++i)
            {
                nIndex = nOffset + i;
                // Are there more bytes to write?
                if (Data.Length > nIndex)
                {
                    // The low nibble and the high nibble index the digit table: 0x4A gives b1 = 4
                    // and b0 = 10, which are written as "4A".
                    b0 = (byte)(Data[nIndex] & 0xf);
                    b1 = (byte)(Data[nIndex] >> 4);
                    sLine += string.Format("{0}{1}", sDigit[b1], sDigit[b0]);
                    sChar = enc.GetString(Data, nIndex, 1);
                }
                else
                {
                    // Filler to complete 16x16 character set. Two white spaces
                    sLine += "  ";
                    sChar = " ";
                }
                // Index 7 is the eighth byte, so the extra space splits the hex part into two
                // groups of eight.
                if (7 == i)
                {
                    // Mid-way gap 
                    sLine += "  ";
                }
                else
                {
                    // Single gap
                    sLine += " ";
                }
                // Some characters cannot be copied
                if (string.IsNullOrEmpty(sChar))
                {
                    // A decode that yields nothing is shown as a dot, so the ASCII column keeps
                    // one character per byte.
                    sChar = ".";
                }
                sAscii += sChar;
            }
            sLine += sAscii;
            return sLine;
        }
        /// <summary>
        /// Write a data chunk in hex
        /// </summary>
        /// <param name="Data">data to write</param>
        private void WriteHex(byte[] Data)
        {
            string sLine;
            // Writes one line per 16 bytes and flushes after each one. For example, 40 bytes give
            // lines at offsets 0, 16 and 32, with 8 bytes on the last line. An empty array writes
            // nothing.
            for (int i = 0; i < Data.Length; i += 16)
            {
                sLine = GetLineHex(Data, i);
                m_tw.WriteLine(sLine);
                m_tw.Flush();
            }
        }

        /// <summary> Write a number of bytes
        /// </summary>
        /// <param name="Data">data to write</param>
        protected void WriteData(byte[] Data)
        {
            // Debug and DailyFiles are written like plain text; any other type value writes
            // nothing.
            switch (m_Type)
            {
                case EFileType.BinaryData:
                    WriteB(Data);
                    break;
                case EFileType.HexData:
                    WriteHex(Data);
                    break;
                case EFileType.TextData:
                case EFileType.Debug:
                case EFileType.DailyFiles:
                    WriteText(Data);
                    break;
            }
        }

    }
    public class FileWriter : GenericWriter
    {
        /// <summary>
        /// Copied into each FileWriter when it is constructed, so changing DefaultPeriod later
        /// leaves existing writers unchanged.
        /// </summary>
        private static ushort s_DefaultPeriod = 10;
        /// <summary>
        /// Must be true for Write to open or write a file; OpenFile clears it when the file cannot
        /// be opened.
        /// </summary>
        public bool Logging;
        /// <summary>
        /// UTC time when the current file was opened; it is used in the file name and is where the
        /// file's age for rotation starts.
        /// </summary>
        private DateTime m_FileDateTime;
        /// <summary>
        /// Minutes a file stays open before CheckFileState closes it; 0 turns rotation by age off.
        /// </summary>
        private ushort m_MaxFileAgeMinutes = 10;
        private string m_sSuffix;
        /// <summary>
        /// Optional subfolder under the base log path; when empty, files go straight into the base
        /// path.
        /// </summary>
        private string m_sFilePath;

        /// <summary>
        /// Optional sink; while it is null, LogMessage and SendAlarm discard what they are given.
        /// </summary>
        public static IErrorReport s_ErrorLogging;
        /// <summary>
        /// Shared by every writer; when empty, it is set on the next file opened to the data folder
        /// plus \LogFiles.
        /// </summary>
        public static string s_BaseLogPath;
        /// <summary>
        /// Replaced by any non-empty application name passed to GetDataDirectory or
        /// ParseForAllUserProfile, and used as the last folder of the data path.
        /// </summary>
        protected static string s_sApplication = "HubComms";
        private static bool s_bSettingAccess = false;

        public static void LogMessage(string sMsg)
        {
            if (s_ErrorLogging != null)
            {
                s_ErrorLogging.LogMsg(sMsg);
            }
        }
        public static void SendAlarm(Telegram tg)
        {
            if (s_ErrorLogging != null)
            {
                s_ErrorLogging.SendAlarm(tg);
            }
        }
        public FileWriter()
        {
            Logging = false;
            m_MaxFileAgeMinutes = s_DefaultPeriod;
        }
        /// <summary>
        /// Returns the shared data folder, built from the common documents folder, Ixmebex and the
        /// application name, and creates it or resets its access rules on the way. A non-empty
        /// argument replaces the stored application name for this call and later ones. Failures
        /// while creating the folder or setting its security are logged, and the path is still
        /// returned.
        /// </summary>
        public static string GetDataDirectory(string sApplication = "")
        {
            string sPath = "";
            if (!String.IsNullOrEmpty(sApplication))
            {
                s_sApplication = sApplication;
            }
            try
            {
                try
                {
                    sPath = String.Format("{0}\\Ixmebex\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), s_sApplication);
                }
                catch (Exception e)
                {
                    LogMessage(String.Format("FileWriter exception SpecialDirectories: {0}", e.ToString()));
                    // This fixed path is used only when the special folder cannot be read.
                    sPath = String.Format(@"C:\Documents and Settings\All Users\Shared Documents\Ixmebex\{0}", s_sApplication);
                }
                // A failure below is logged through a FileWriter, which asks for this folder again:
                // that inner call takes the folder as it is.
                if (s_bSettingAccess)
                {
                    return sPath;
                }
                s_bSettingAccess = true;
                if (!Directory.Exists(sPath))
                {
                    // SystemSecurity.SetUserDirectorySecurity fills the security object; here it
                    // is applied when the folder is created, and in the branch below to an
                    // existing folder.
                    DirectorySecurity sec = new DirectorySecurity();
                    SystemSecurity.SetUserDirectorySecurity(sec);
                    Directory.CreateDirectory(sPath, sec);
                }
                else
                {
                    DirectorySecurity sec = new DirectorySecurity();
                    SystemSecurity.SetUserDirectorySecurity(sec);
                    Directory.SetAccessControl(sPath, sec);
                }
            }
            catch (Exception e)
            {
                string sErrorMsg = String.Format(@"FileWriter exception : {0}", e.ToString());
                LogMessage(sErrorMsg);
            }
            // Cleared both on the normal path and after a logged failure, so the next outer call
            // sets access again.
            s_bSettingAccess = false;
            return sPath;

        }
        /// <summary>
        /// Replaces every %ALLUSERPROFILE% token with the data folder; a path without the token is
        /// returned unchanged, and a null or empty path gives an empty string. The application name
        /// is stored first, so GetDataDirectory builds the folder for it; for example,
        /// "%ALLUSERPROFILE%\Config" becomes the data folder followed by \Config.
        /// </summary>
        public static string ParseForAllUserProfile(string sPath, string sApplication = "")
        {
            string sOut = "";
            if (!String.IsNullOrEmpty(sApplication))
            {
                s_sApplication = sApplication;
            }
            if (!String.IsNullOrEmpty(sPath))
            {
                if (sPath.Contains(@"%ALLUSERPROFILE%"))
                {
                    string sInsert = GetDataDirectory();
                    sOut = sPath.Replace(@"%ALLUSERPROFILE%", sInsert);
                }
                else
                {
                    sOut = sPath;
                }
            }
            return sOut;
        }

        /// <summary>
        /// Open log file
        /// </summary>
        /// <returns>TRUE if logging is enabled</returns>
        private bool OpenFile()
        {
            // Does something only when logging is on and no file is open; otherwise it just
            // reports the Logging flag. The value returned is the flag as read on entry, so after
            // a failed open it is still true while Logging is now false, which is why Write checks
            // Logging again.
            bool bLogging = Logging;
            if (bLogging && (Locker() == null))
            {
                m_FileDateTime = DateTime.UtcNow;
                if (String.IsNullOrEmpty(s_BaseLogPath))
                {
                    s_BaseLogPath = GetDataDirectory() + @"\LogFiles";
                }
                if (String.IsNullOrEmpty(m_sFilePath))
                {
                    if (!Directory.Exists(s_BaseLogPath))
                    {
                        Directory.CreateDirectory(s_BaseLogPath);
                    }
                    // The name is the open time, then the suffix, then the type's extension; for
                    // example, a text file opened at 09:15:30 UTC with suffix COM1_out is named
                    // <yyyy.MM.dd>_09.15.30_COM1_out.txt.
                    m_strLogFile = s_BaseLogPath + @"\" +
                        m_FileDateTime.ToString("yyyy.MM.dd_HH.mm.ss_") +
                        m_sSuffix + GetSuffix();
                }
                else
                {
                    if (!Directory.Exists(s_BaseLogPath + @"\" + m_sFilePath))
                    {
                        Directory.CreateDirectory(s_BaseLogPath + @"\" + m_sFilePath);
                    }
                    // With a file path set, the file sits in a subfolder of the base log path.
                    m_strLogFile = s_BaseLogPath + @"\" + m_sFilePath + "\\" +
                        m_FileDateTime.ToString("yyyy.MM.dd_HH.mm.ss_") +
                        m_sSuffix + GetSuffix();
                }
                try
                {
                    // Because of Append mode, a file opened again within the same second with the
                    // same suffix continues the earlier file; ReadWrite sharing lets other
                    // processes read the log while it is being written.
                    FileStream fs = new FileStream(m_strLogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    CreateWriter(fs);
                }
                catch (Exception e)
                {
                    // The failure is reported through the error sink, which may write through this
                    // very writer: it stops logging first, so the report does not come back here.
                    Logging = false;
                    string sErrorMsg = String.Format("Failed to open log file {0}, error {1}", m_strLogFile, e.ToString());
                    LogMessage(sErrorMsg);
                }
            }
            return bLogging;
        }
        /// <summary>
        /// Examine state of log file when writing
        /// </summary>
        private void CheckFileState()
        {
            // Runs after each write, so the write that finds the file too old still goes into it,
            // and the next write opens a new file. For example, with Period 10 and a file opened
            // at 12:00:00, the first write at or after 12:10:00 is the last one in that file.
            if (m_MaxFileAgeMinutes > 0)
            {
                if (DateTime.UtcNow >= m_FileDateTime.AddMinutes(m_MaxFileAgeMinutes))
                {
                    // Close file
                    CloseFile();
                }
            }
            if (!Logging)
            {
                // Close file
                CloseFile();
            }
        }
        /// <summary>
        /// Output data to log file
        /// </summary>
        /// <param name="Bytes">Data to be written</param>
        public void Write(byte[] Bytes)
        {
            // Opens a file on demand, then writes under a lock on the current writer so that
            // concurrent callers do not interleave chunks.
            bool bLogging = false;
            if (Logging)
            {
                bLogging = OpenFile();
            }
            if (bLogging)
            {
                object Lock = Locker();
                // Logging is checked again because a failed open clears it while OpenFile still
                // returns true.
                if (Logging && (Lock != null))
                {
                    lock (Lock)
                    {
                        // Errors while writing are swallowed so a logging fault never reaches the
                        // caller; the rotation check still runs afterwards.
                        try
                        {
                            WriteData(Bytes);
                        }
                        catch (Exception) { }
                        CheckFileState();
                    }
                }
            }
        }

        public string FilePath
        {
            get { return m_sFilePath; }
            set
            {
                // Closing here makes the next Write open its file in the new subfolder.
                CloseFile();
                m_sFilePath = value;
            }
        }
        /// <summary>
        /// File Open Time Limit
        /// </summary>
        public ushort Period
        {
            get { return m_MaxFileAgeMinutes; }
            // A new period takes effect at the next CheckFileState and is measured from the
            // current file's open time.
            set { m_MaxFileAgeMinutes = value; }
        }
        /// <summary>
        /// Default Time Limit 10 mins
        /// </summary>
        public static ushort DefaultPeriod
        {
            get { return s_DefaultPeriod; }
            set { s_DefaultPeriod = value; }
        }
        /// <summary>
        /// File Type
        /// </summary>
        public EFileType FileType
        {
            get
            {
                return m_Type;
            }
            set
            {
                // Always closes the file, even when the type does not change, so the next Write
                // opens a new file with the matching writer and extension.
                CloseFile();
                ChangeType(value);
            }
        }
        /// <summary>
        /// File name
        /// </summary>
        public string Name
        {
            // Keeps the path of the last file opened even after that file is closed; it is null
            // before the first open.
            get { return m_strLogFile; }
        }
        /// <summary>
        /// File suffix
        /// </summary>
        public string Suffix
        {
            get { return m_sSuffix; }
            set
            {
                // Closing here makes the next Write open a file named with the new suffix.
                CloseFile();
                m_sSuffix = value;
            }
        }


    }
}
