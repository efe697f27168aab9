/*
 * Writes the application's log entries as single pipe-separated text lines into a ring of numbered
 * files in a shared folder, and carries its own copies of the file and folder permission helpers.
 * Initialise must run first. It sets the folder path and creates the folder, the control file that
 * holds the current file number, and the size file that holds the rotation threshold; until it
 * runs, every log call returns without writing. Each Log overload funnels into the six-argument
 * _Log, which builds the line from the entry type, time, description, source, caller details,
 * stack trace and exception. WriteData then appends the line under a process-wide lock. Once the
 * current file passes the size limit, WriteData advances the number, wrapping after ten, and
 * deletes the file it now points to. A line whose control file cannot be opened is kept in memory
 * and written ahead of the next line that gets through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Ixmebex.Helpers;
using System.Threading;
using System.Security.AccessControl;

#pragma warning disable CA1416 // Validate platform compatibility

namespace Ixmebex.Helpers
{
    public class WindowsEvent
    {
        /// <summary>
        /// Rotation threshold in bytes, checked after each write. Initialise replaces it with the
        /// number stored in the size file whenever that parses as an int, so editing the size file
        /// changes it at the next Initialise.
        /// </summary>
        private static int s_MaxLogFileSize = 2000000;
        /// <summary>
        /// Number of files in the ring: file numbers wrap from this value back to 1.
        /// </summary>
        private static int s_MaxLogFileCount = 10;
        /// <summary>
        /// Stays null until Initialise runs, and _Log drops every entry while it is null. Once set,
        /// it ends with a backslash, because file names are appended to it directly.
        /// </summary>
        private static string s_LoggingPath = null;
        private static string s_LogFileExt = ".del";
        private static string s_LogFilePrefix = "log";
        /// <summary>
        /// Holds the current file number as plain digits. WriteData reads it on every write and
        /// rewrites it only on rotation.
        /// </summary>
        private static string s_ControlFile = "log.ctl";
        /// <summary>
        /// Holds the size threshold as decimal text. It is created with the default value and read
        /// back by Initialise.
        /// </summary>
        private static string s_SizeFile = "log.siz";
        private static string s_Source = String.Empty;
        /// <summary>
        /// Makes WriteData run one thread at a time in this process, so reading the number,
        /// appending, rotating and using the backlog happen as one step.
        /// </summary>
        private static object m_ThreadLockObject = new object();
        /// <summary>
        /// Holds lines that failed at the control file stage. WriteData fills and drains it inside
        /// the lock, and Initialise empties it.
        /// </summary>
        private static List<string> s_BacklogToBeWritten = new List<string>();

        /////////////////////////////////////////////////////////////////////////
        /// Method:    Initialise
        /// Inputs:    string source - The application name
        /// Outputs:   None
        /// Description:
        ///    Sets up the logging process.
        ///
        public static void Initialise ( string source )
        {
            try
            {
                // Starting over discards lines still waiting from earlier failures, so they are
                // not written into the freshly set up folder.
                s_BacklogToBeWritten.Clear();
            }
            catch
            {
            }

            // Save for later usage
            s_Source = source;

            // Get the users logging folder
            s_LoggingPath = FolderHelper.GetPublicFolderPath();

            // The trailing backslash matters because every path is built by appending a bare file
            // name, for example the folder followed by log.ctl.
            s_LoggingPath += @"\Ixmebex\Common\";
            try
            {
                // Create the directory
                if ( !Directory.Exists ( s_LoggingPath ) )
                {
                    // A new folder gets its rules at creation, while an existing folder keeps
                    // whatever rules it already has.
                    DirectorySecurity directorySecurity = new DirectorySecurity();
                    SystemSecurity.SetUserDirectorySecurity(directorySecurity);
                    Directory.CreateDirectory ( s_LoggingPath, directorySecurity );
                }

                // Create the control file
                if ( !File.Exists ( s_LoggingPath + s_ControlFile ) )
                {
                    // Numbering starts at 1 only when the control file is missing; an existing
                    // file is left alone, so the ring resumes where it stopped.
                    File.WriteAllText ( s_LoggingPath + s_ControlFile, "1" );
                }

                // Create the size file
                if ( !File.Exists ( s_LoggingPath + s_SizeFile ) )
                {
                    // Writes the default of 2000000 bytes only when no size file exists, so a
                    // value already on disk wins and is read back below.
                    File.WriteAllText ( s_LoggingPath + s_SizeFile, s_MaxLogFileSize.ToString() );
                }

                // Permissions are reapplied at every start to the control file, the size file and
                // any existing log files numbered 1 to 10. This try is separate, so a failure here
                // cannot stop the threshold from being read.
                try
                {
                    // try to set the path and exiting files security 
                    WindowsEvent.SetFileUserSecurity ( s_LoggingPath + s_ControlFile );

                    WindowsEvent.SetFileUserSecurity ( s_LoggingPath + s_SizeFile );

                    for ( int i = 1; i <= s_MaxLogFileCount; i++ )
                    {
                        // For i = 3 this gives the folder followed by log3.del.
                        string sFile = s_LoggingPath + s_LogFilePrefix + i.ToString () + s_LogFileExt;

                        if ( File.Exists ( sFile ) )
                        {
                            WindowsEvent.SetFileUserSecurity ( sFile );
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }

            // Kept in its own try, so a missing or unreadable size file leaves the default
            // threshold in place. Text that is empty or not an int is ignored the same way.
            try
            {
                // Read the size the log file should be limited to
                string strText = File.ReadAllText ( s_LoggingPath + s_SizeFile );

                if ( !String.IsNullOrEmpty ( strText ) )
                {
                    int val = 0;
                    if ( int.TryParse ( strText, out val ) )
                    {
                        s_MaxLogFileSize = val;
                    }
                }
            }
            catch
            {
            }
        }

        #region _Log Functions 
        /////////////////////////////////////////////////////////////////////////
        /// Method:    Log
        /// Inputs:    Exception e - The exception to log (optional)
        ///            string sDescription - The description text
        /// Outputs:   None
        /// Description:
        ///    Logs the description and exception with the given event id and type.
        ///
        public static void Log ( Exception e, string sDescription )
        {
            // Every overload without an explicit type or ID logs as Error with ID 0; the defaults
            // are supplied here, not in _Log.
            _Log ( e, sDescription, 0, EventLogEntryType.Error );
        }

        public static void Log ( Exception e )
        {
            _Log ( e, null, 0, EventLogEntryType.Error );
        }

        public static void Log ( string sDescription )
        {
            _Log ( null, sDescription, 0, EventLogEntryType.Error );
        }

        public static void Log ( DateTime dt, string sDescription )
        {
            // This is the only overload that takes its time from the caller. The time is formatted
            // as given, with no conversion to UTC. It also calls the six-argument _Log directly,
            // which changes the frame that _Log records as the caller.
            _Log ( dt, null, sDescription, 0, EventLogEntryType.Error );
        }       

        public static void Log ( string sDescription, EventLogEntryType type )
        {
            _Log ( null, sDescription, 0, type );
        }

        public static void Log ( string sDescription, int nID )
        {
            _Log ( null, sDescription, nID, EventLogEntryType.Error );
        }

        public static void Log ( string sDescription, int nID, EventLogEntryType eType )
        {
            _Log ( null, sDescription, nID, eType );
        }

        public static void Log ( Exception e, string sDescription, int nID )
        {
            _Log ( e, sDescription, nID, EventLogEntryType.Error );
        }

        public static void Log ( Exception e, string sDescription, int nID, EventLogEntryType evLgType )
        {
            _Log ( e, sDescription, nID, evLgType );
        }

        private static void _Log ( Exception e, string sDescription, int nID, EventLogEntryType type )
        {
            // Stamps the entry with the current UTC time. This extra call adds one frame between
            // the public Log overload and the method that builds the line.
            _Log ( DateTime.UtcNow, e, sDescription, nID, type );
        }

        private static void _Log ( DateTime dt, Exception e, string sDescription, int nID, EventLogEntryType type )
        {
            // Without a folder the entry is dropped, not queued for later.
            if ( s_LoggingPath == null )
            {
                return;
            }

            // The layout is
            // type|time|description|source|version$file$method$line$id$|stack|exception. A single
            // space stands in for an empty description or a missing exception, so no field is
            // empty.
            string str = String.Empty;

            // Event type
            string sType = type.ToString();
            str += sType;
            str += "|";

            // Time (UTC)
            string strTime = dt.ToString ( "yyyy/MM/dd HH:mm:ss.ffffff" );
            // The custom format writes six digits of fractional seconds. The slash in it becomes
            // the current culture's date separator, so the separator can differ between machines.
            str += strTime;
            str += "|";

            // Description
            if ( !String.IsNullOrEmpty ( sDescription ) )
            {
                // The order of replacements matters. An existing $ becomes £ first, so afterwards
                // every $ marks a line break. A | becomes ! so the field separator never appears
                // inside a field. \r\n is replaced before a lone \r or \n, so one Windows line
                // break yields one $, not two. Example: a|b\r\nc$ ends as a!b$c£.
                sDescription = sDescription.Replace ( "$", "£" );
                sDescription = sDescription.Replace ( "|", "!" );
                sDescription = sDescription.Replace ( "\r\n", "$" );
                sDescription = sDescription.Replace ( "\r", "$" );
                sDescription = sDescription.Replace ( "\n", "$" );
                str += sDescription;
            }
            else
            {
                str += " ";
            }
            str += "|";

            // Application data section
            str += s_Source;
            str += "|";

            // Event ID and assembly info
            Assembly ent = Assembly.GetEntryAssembly();
            // The version comes from the entry assembly, the program that started the process, not
            // from the assembly that called Log.
            string sVersion = ent.GetName().Version.ToString();

            // Counts two frames up from this method. After a Log overload and the five-argument
            // _Log, it lands on the public Log overload itself; after Log(DateTime, string), it
            // lands on the code that called Log. Without symbol files the file name is null and
            // the line number is 0.
            StackFrame callStack = new StackFrame ( 2, true );
            string file = callStack.GetFileName();
            string line = callStack.GetFileLineNumber().ToString();
            string method = callStack.GetMethod().ToString();

            string sID = nID.ToString();

            // Each item is followed by $, so this field ends with a trailing $ before the next |.
            str += sVersion + "$";
            str += file + "$";
            str += method + "$";
            str += line + "$";
            str += sID + "$";

            str += "|";

            // stack 
            string sStack = GetStackTrace ( 22 );
            // Check if invalid
            sStack = sStack.Replace ( "$", "£" );
            // Only \r\n becomes $ here, because GetStackTrace ends each frame with exactly \r\n.
            sStack = sStack.Replace ( "|", "!" );
            sStack = sStack.Replace ( "\r\n", "$" );
            str += sStack;

            // exception
            str += "|";
            if ( e != null )
            {
                string text = e.ToString();
                // Trimming before escaping keeps the exception field from starting or ending with
                // a line-break marker.
                text = text.Trim();

                // Check if invalid
                text = text.Replace ( "$", "£" );
                text = text.Replace ( "|", "!" );
                text = text.Replace ( "\r\n", "$" );
                text = text.Replace ( "\r", "$" );
                text = text.Replace ( "\n", "$" );

                str += text;
            }
            else
            {
                str += " ";
            }

            // The bool returned by WriteData is discarded here.
            WriteData ( str );
        }
        #endregion

        private static string GetStackTrace ( int nMaxDepth )
        {
            string str = string.Empty;
            StackTrace st = new StackTrace ( true );
            for ( int i = 1; i < st.FrameCount && i < nMaxDepth; i++ )
            {
                StackFrame sf = st.GetFrame ( i );

                string fileName = sf.GetFileName();

                str += string.Format ( "{0} {1} {2}\r\n", Path.GetFileName(fileName), sf.GetFileLineNumber(), sf.GetMethod() );

                if ( ( fileName == null ) || ( fileName == "" ) )
                {
                    break;
                }
            }

            return str;
        }

        /// <summary>
        /// Returns true only when the line reaches the log file.
        /// </summary>
        private static bool WriteData ( string text )
        {
            string strControl = s_LoggingPath + s_ControlFile;

            bool bSuccess = false;

            lock ( m_ThreadLockObject )
            {
                // The control file is opened for read and write but shared only for reading, and
                // it stays held for the whole write. A writer in another process that tries the
                // same open fails, and that failure reaches the outer catch, which queues its
                // line.
                try
                {
                    // Read the control file index
                    using ( FileStream controlFile = new FileStream ( strControl, FileMode.Open, FileAccess.ReadWrite, FileShare.Read ) )
                    {
                        try
                        {
                            // Read the index
                            int nIndex = 0;
                            // 200 bytes is far more than the digits of any int, so one Read gets
                            // the whole number.
                            byte[] array = new byte[200];

                            int nBytes = controlFile.Read ( array, 0, array.Length );
                            if ( nBytes < 0 )
                            {
                                return false;
                            }

                            // Trailing NUL characters are removed before parsing. Empty or
                            // non-numeric text then returns false without writing the line or
                            // queueing it.
                            string strText = Encoding.Default.GetString ( array, 0, nBytes );
                            strText = strText.TrimEnd ( '\0' );

                            if ( String.IsNullOrEmpty ( strText ) || !int.TryParse ( strText, out nIndex ) )
                            {
                                return false;
                            }

                            string strLogFile = s_LoggingPath + s_LogFilePrefix + nIndex.ToString () + s_LogFileExt;

                            // Noted before the append creates the file, so permissions are set
                            // only on a file this call created.
                            bool bNewFile = false;
                            if ( !File.Exists ( strLogFile ) )
                            {
                                bNewFile = true;
                            }

                            // FileMode.Append creates a missing file and positions at its end.
                            // Read sharing lets others read the log while it is being written.
                            using ( FileStream stream = new FileStream ( strLogFile, FileMode.Append, FileAccess.Write, FileShare.Read ) )
                            {
                                using ( StreamWriter sw = new StreamWriter ( stream ) )
                                {
                                    // Check if any backlog events need to be written first
                                    if ( s_BacklogToBeWritten.Count > 0 )
                                    {
                                        // Queued lines are written before the new one, keeping
                                        // their relative order; each still carries the time at
                                        // which it was logged.
                                        foreach ( string backLogText in s_BacklogToBeWritten )
                                        {
                                            sw.WriteLine ( backLogText );
                                        }
                                        s_BacklogToBeWritten.Clear ();
                                    }

                                    sw.WriteLine ( text );
                                    sw.Flush ();
                                    // Closing the writer also closes the stream, so the FileInfo
                                    // created next sees the final length.
                                    sw.Close ();

                                    FileInfo fileInfo = new FileInfo ( strLogFile );

                                    // Rotation is checked after the write, so a file can pass the
                                    // limit by up to one line. Example with 2000000: a file at
                                    // 1999990 bytes that gets a 300-byte line ends at 2000290, and
                                    // only then does the number move on.
                                    if ( fileInfo.Length > s_MaxLogFileSize )
                                    {
                                        nIndex++;

                                        // With the count at 10, number 10 wraps to 1, and log1.del
                                        // is reused.
                                        if ( nIndex > s_MaxLogFileCount )
                                        {
                                            nIndex = 1;
                                        }

                                        string strFileToDel = s_LoggingPath + s_LogFilePrefix + nIndex.ToString() + s_LogFileExt;

                                        byte[] arrayByte = Encoding.ASCII.GetBytes ( nIndex.ToString() );

                                        // Rewinding and truncating before writing means a shorter
                                        // number, such as 1 replacing 10, leaves no stray digit
                                        // behind.
                                        controlFile.Seek ( 0, SeekOrigin.Begin );
                                        controlFile.SetLength ( 0 );
                                        
                                        controlFile.Write ( arrayByte, 0, arrayByte.Length );

                                        // Deleting the file the number now points to makes the
                                        // next write start it empty and discards the oldest lines
                                        // in the ring. File.Delete raises no error when that file
                                        // does not exist.
                                        File.Delete ( strFileToDel );
                                    }

                                    stream.Close ();

                                    bSuccess = true;
                                }
                            }

                            // Runs after the append, so the file exists when AddFileSecurity
                            // checks for it.
                            if ( bNewFile )
                            {
                                try
                                {
                                    SetFileUserSecurity ( strLogFile );
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Runs on every path out of the inner block, including the early
                            // returns.
                            controlFile.Close ();
                        }

                    }

                }
                catch ( Exception )
                {
                    // Only failures outside the inner try, chiefly the control file failing to
                    // open, reach here. A failure after the control file is open is caught inside,
                    // and that line is not queued.
                    bSuccess = false;
                    s_BacklogToBeWritten.Add ( text );
                }

            }

            return bSuccess;
        }

        /// <summary>
        /// Grants SYSTEM, by name, and the built-in Users group, by SID, full control of an
        /// existing file. WriteData calls it for each log file it creates, and Initialise for files
        /// already present.
        /// </summary>
        public static void SetFileUserSecurity(string sFileName)
        {
            try
            {
                AddFileSecurity ( sFileName, @"SYSTEM", FileSystemRights.FullControl, AccessControlType.Allow );
                AddFileSecurity ( sFileName, new System.Security.Principal.SecurityIdentifier ( System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null ), FileSystemRights.FullControl, AccessControlType.Allow );
            }
            catch ( Exception  e )
            {
                Trace.WriteLine ( "Helpers SystemSecurity.SetFileUserSecurity() throw an exception.  Exception Info: " + e.ToString () );
            }
        }

        /// <summary>
        /// Makes the folder grants without inheritance flags, so they do not reach the files inside
        /// the folder.
        /// </summary>
        public static void SetFolderUserSecurity ( string sFolder )
        {
            try
            {
                AddDirectorySecurity ( sFolder, @"SYSTEM", FileSystemRights.FullControl, AccessControlType.Allow );
                AddDirectorySecurity ( sFolder, new System.Security.Principal.SecurityIdentifier ( System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null ), FileSystemRights.FullControl, AccessControlType.Allow );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the object in memory with three rules each for BuiltinSystemOperatorsSid and
        /// BuiltinUsersSid; nothing is written until the object is used.
        /// </summary>
        public static void SetUserDirectorySecurity ( DirectorySecurity ds )
        {
            AddFullControlToDirectorySecurity(ds, new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinSystemOperatorsSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
            AddFullControlToDirectorySecurity(ds, new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
        }

        /// <summary>
        /// Creates the folder with those rules only when it is missing; errors are swallowed.
        /// </summary>
        public static void CreateFolderWithSecurity ( string sPath )
        {
            try
            {
                if ( !Directory.Exists ( sPath ) )
                {
                    DirectorySecurity directorySecurity = new DirectorySecurity ();
                    SetUserDirectorySecurity ( directorySecurity );
                    Directory.CreateDirectory ( sPath, directorySecurity );
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Uses a read, modify, write round trip on the file's ACL. Missing files are skipped, and
        /// failures go to Trace.
        /// </summary>
        public static void AddFileSecurity (
            string sFileName,
            string sAccount,
            FileSystemRights rights,
            AccessControlType controltype )
        {
            if ( FileExists ( sFileName ) )
            {
                try
                {
                    FileSecurity fSecurity = File.GetAccessControl ( sFileName );
                    if ( fSecurity != null )
                    {
                        fSecurity.AddAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));
                        File.SetAccessControl ( sFileName, fSecurity );
                    }
                }
                catch ( Exception e )
                {
                    Trace.WriteLine ( string.Format ( "AddFileSecurity exception adding security for file '{0}'.  Exception Info: {1}", sFileName, e.ToString () ) );
                }
            }
        }

        /// <summary>
        /// Takes a SecurityIdentifier, so no name lookup is needed.
        /// </summary>
        public static void AddFileSecurity ( string sFileName, System.Security.Principal.SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype )
        {
            if ( FileExists ( sFileName ) )
            {
                try
                {
                    FileSecurity fSecurity = File.GetAccessControl ( sFileName );
                    if ( fSecurity != null )
                    {
                        fSecurity.AddAccessRule(new FileSystemAccessRule(iAccount, rights, controltype));
                        File.SetAccessControl ( sFileName, fSecurity );
                    }
                }
                catch ( Exception e )
                {
                    Trace.WriteLine ( string.Format ( "AddFileSecurity exception adding security for file '{0}'.  Exception Info: {1}", sFileName, e.ToString () ) );
                }
            }
        }

        /// <summary>
        /// Strips the given rights from matching rules on a file. The result of RemoveAccessRule
        /// and any failure are ignored.
        /// </summary>
        public static void RemoveFileSecurity ( 
            string sFileName, 
            string sAccount, 
            FileSystemRights rights, 
            AccessControlType controltype )
        {
            if ( FileExists ( sFileName ) )
            {
                try
                {
                    FileSecurity fSecurity = File.GetAccessControl ( sFileName );
                    if ( fSecurity != null )
                    {
                        fSecurity.RemoveAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));
                        File.SetAccessControl ( sFileName, fSecurity );
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gives false, not an exception, for a missing file, a directory, or a path FileInfo
        /// rejects.
        /// </summary>
        public static bool FileExists ( string sFileName )
        {
            bool bExists = false;
            try
            {
                FileInfo fInfo = new FileInfo ( sFileName );
                if ( ( fInfo != null ) && ( fInfo.Exists ) )
                {
                    bExists = true;
                }
            }
            catch
            {
            }

            return bExists;
        }

        /// <summary>
        /// Works like AddFileSecurity on a folder; the rule has no inheritance flags and applies to
        /// the folder alone.
        /// </summary>
        public static void AddDirectorySecurity(
            string sFolder,
            string sAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if ( Directory.Exists ( sFolder ) )
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo ( sFolder );
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    if ( ( dInfo != null ) && ( dSecurity != null ) )
                    {
                        dSecurity.AddAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));

                        dInfo.SetAccessControl ( dSecurity );
                    }
                }
                catch ( Exception e )
                {
                    Trace.WriteLine ( string.Format ( "AddDirectorySecurity exception adding security for folder '{0}'.  Exception Info: {1}", sFolder, e.ToString () ) );
                }
            }
        }

        /// <summary>
        /// Takes a SecurityIdentifier instead of an account name; the round trip is unchanged.
        /// </summary>
        public static void AddDirectorySecurity ( string sFolder, System.Security.Principal.SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype )
        {
            if ( Directory.Exists ( sFolder ) )
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo ( sFolder );
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    if ( ( dInfo != null ) && ( dSecurity != null ) )
                    {
                        dSecurity.AddAccessRule(new FileSystemAccessRule(iAccount, rights, controltype));

                        dInfo.SetAccessControl ( dSecurity );
                    }
                }
                catch ( Exception e )
                {
                    Trace.WriteLine ( string.Format ( "AddDirectorySecurity exception adding security for folder '{0}'.  Exception Info: {1}", sFolder, e.ToString () ) );
                }
            }
        }

        /// <summary>
        /// Strips rights from a folder's matching rules and stays silent on failure.
        /// </summary>
        public static void RemoveDirectorySecurity(
            string sFolder,
            string sAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if ( Directory.Exists ( sFolder ) )
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo ( sFolder );
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    if ( ( dInfo != null ) && ( dSecurity != null ) )
                    {
                        dSecurity.RemoveAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));

                        dInfo.SetAccessControl ( dSecurity );
                    }
                }
                catch
                {
                }
            }
        }

        // Based on http://www.codeproject.com/KB/cs/DirectorySecurity.aspx
        public static void AddFullControlToDirectorySecurity (
           DirectorySecurity ds,
           System.Security.Principal.SecurityIdentifier iAccount,
           FileSystemRights rights,
           AccessControlType controltype )
        {
            // Adds three rules: one for the folder itself, one inherited only by subfolders
            // (ContainerInherit with InheritOnly), and one inherited only by files (ObjectInherit
            // with InheritOnly). A null ds adds nothing.
            if ( ds != null)
            {
                //*********************************
                // Add Folder Inheritance
                //*********************************
                ds.AddAccessRule ( new FileSystemAccessRule ( iAccount, rights, InheritanceFlags.None, PropagationFlags.None, controltype ) );

                //*********************************
                // Add File Inheritance
                //*********************************
                ds.AddAccessRule ( new FileSystemAccessRule ( iAccount, rights, InheritanceFlags.ContainerInherit, PropagationFlags.InheritOnly, controltype ) );

                //*********************************
                // Add Sub Folder Inheritance
                //*********************************
                ds.AddAccessRule ( new FileSystemAccessRule ( iAccount, rights, InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, controltype ) );
            }

        }

    }

}
