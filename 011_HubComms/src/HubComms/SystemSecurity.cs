/*
 * Adds or removes Windows access-control rules on files and folders. The Set* helpers grant full
 * control to a system identity and the built-in Users group through the Add* methods. Each Add* or
 * Remove* method reads the ACL, adds or removes one rule, and writes the whole ACL back.
 * Exceptions are caught and logged through FileWriter.LogMessage instead of being thrown.
 * AddFullControlToDirectorySecurity instead edits a DirectorySecurity object in memory, and the
 * caller applies it.
 */
namespace HubComms
{
    using System;
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Cryptography;
    using System.Security.Principal;

    public class SystemSecurity
    {
        public static void SetFileUserSecurity(string sFileName)
        {
            try
            {
                // The account is named by string here and by well-known SID on the next line.
                // Built-in group SIDs need no domain SID, hence the null.
                SystemSecurity.AddFileSecurity(sFileName, "SYSTEM", FileSystemRights.FullControl, AccessControlType.Allow);
                SystemSecurity.AddFileSecurity(sFileName, new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
            }
            catch (Exception e)
            {
                // Failures inside AddFileSecurity are logged there. This catch handles errors
                // raised outside it, such as while building the SID.
                FileWriter.LogMessage(string.Format("Helpers SystemSecurity.SetFileUserSecurity() throw an exception - {0}", e));
            }
        }

        public static void SetFolderUserSecurity(string sFolder)
        {
            try
            {
                // The same two grants as for files, but they reach only the folder itself, because
                // these rules carry no inheritance flags.
                SystemSecurity.AddDirectorySecurity(sFolder, "SYSTEM", FileSystemRights.FullControl, AccessControlType.Allow);
                SystemSecurity.AddDirectorySecurity(sFolder, new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
            }
            catch (Exception e)
            {
                FileWriter.LogMessage(string.Format("Helpers SystemSecurity.SetFolderUserSecurity() throw an exception - {0}", e));
            }
        }

        public static void SetUserDirectorySecurity(DirectorySecurity ds)
        {
            // This changes ds only in memory, so the caller must apply it, e.g. with
            // DirectoryInfo.SetAccessControl. It uses the System Operators SID rather than the
            // "SYSTEM" name used by the other Set* methods.
            SystemSecurity.AddFullControlToDirectorySecurity(ds, new SecurityIdentifier(WellKnownSidType.BuiltinSystemOperatorsSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
            // Both identities go through the same helper, so each gets separate entries for the
            // folder, its subfolders and its files.
            SystemSecurity.AddFullControlToDirectorySecurity(ds, new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
        }

        /// <summary>
        /// Grants rights by account name; the string is passed straight to FileSystemAccessRule.
        /// </summary>
        public static void AddFileSecurity(string sFileName, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {
            // If the file is missing, the method does nothing and writes no log entry.
            if (SystemSecurity.FileExists(sFileName))
            {
                try
                {
                    // The rule exists only in this copy until SetAccessControl writes the whole
                    // ACL back.
                    FileSecurity ac = File.GetAccessControl(sFileName);
                    if (ac != null)
                    {
                        // Any error from building or applying the rule is handled by the catch
                        // below.
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sAccount, rights, controltype);
                        ac.AddAccessRule(fsar);
                        File.SetAccessControl(sFileName, ac);
                    }
                }
                catch (Exception e)
                {
                    // The entry names the file, account, rights and control type, followed by the
                    // exception text.
                    FileWriter.LogMessage(string.Format("[LOG]:[RA] Unexpected exception thrown calling AddFileSecurity for file {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFileName, sAccount, rights.ToString(), controltype.ToString()));
                    FileWriter.LogMessage(e.ToString());
                }
            }
        }

        public static void AddFileSecurity(string sFileName, SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype)
        {
            if (SystemSecurity.FileExists(sFileName))
            {
                try
                {
                    FileSecurity ac = File.GetAccessControl(sFileName);
                    if (ac != null)
                    {
                        // Same steps as the name overload, with the account given as a SID.
                        FileSystemAccessRule fsar = new FileSystemAccessRule(iAccount, rights, controltype);
                        ac.AddAccessRule(fsar);
                        File.SetAccessControl(sFileName, ac);
                    }
                }
                catch (Exception e)
                {
                    FileWriter.LogMessage(string.Format("[LOG]:[RA] Unexpected exception thrown calling AddFileSecurity for file {0}, (Security Id {1}, FileSystemRights {2}, AccessControlType {3}).", sFileName, iAccount.ToString(), rights.ToString(), controltype.ToString()));
                    FileWriter.LogMessage(e.ToString());
                }
            }
        }

        /// <summary>
        /// Mirror of the name-based AddFileSecurity that removes a rule instead of adding one.
        /// </summary>
        public static void RemoveFileSecurity(string sFileName, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {
            if (SystemSecurity.FileExists(sFileName))
            {
                try
                {
                    FileSecurity ac = File.GetAccessControl(sFileName);
                    if (ac != null)
                    {
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sAccount, rights, controltype);
                        // RemoveAccessRule takes the given rights away from the account's matching
                        // entries of this control type; any other rights in those entries remain.
                        ac.RemoveAccessRule(fsar);
                        File.SetAccessControl(sFileName, ac);
                    }
                }
                catch (Exception e)
                {
                    FileWriter.LogMessage(string.Format("[LOG]:[RA] Unexpected exception thrown calling RemoveFileSecurity for file {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFileName, sAccount, rights.ToString(), controltype.ToString()));
                    FileWriter.LogMessage(e.ToString());
                }
            }
        }

        /// <summary>
        /// Returns false for a missing path, for a path naming a directory, and for a path FileInfo
        /// rejects; only the last case is logged.
        /// </summary>
        public static bool FileExists(string sFileName)
        {
            bool bReturn = false;
            try
            {
                FileInfo fi = new FileInfo(sFileName);
                if ((fi != null) && (fi.Exists))
                {
                    bReturn = true;
                }
            }
            catch (Exception e)
            {
                // After this entry the callers see false and skip their work.
                FileWriter.LogMessage(string.Format("[LOG]:[RA] Unexpected exception thrown calling FileExists for file {0}.", sFileName));
                FileWriter.LogMessage(e.ToString());
            }
            return bReturn;
        }

        public static void AddDirectorySecurity(string sFolder, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {
            // Directory.Exists is false for a file path, so this method acts only on folders.
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(sFolder);
                    // Reading the ACL can throw, e.g. without enough rights; the catch below logs
                    // that.
                    DirectorySecurity ac = di.GetAccessControl();

                    if ((di != null) && (ac != null))
                    {
                        // This three-argument rule has no inheritance flags, so it covers the
                        // folder itself and not the files or subfolders inside it.
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sAccount, rights, controltype);
                        ac.AddAccessRule(fsar);
                        di.SetAccessControl(ac);
                    }
                }
                catch (Exception e)
                {
                    FileWriter.LogMessage(string.Format("[LOG]:[RA] Unexpected exception thrown calling AddDirectorySecurity for folder {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFolder, sAccount, rights.ToString(), controltype.ToString()));
                    FileWriter.LogMessage(e.ToString());
                }
            }
        }

        public static void AddDirectorySecurity(string sFolder, SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype)
        {
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(sFolder);
                    DirectorySecurity ac = di.GetAccessControl();

                    if ((di != null) && (ac != null))
                    {
                        // Same as the name overload, with the account given as a SID.
                        FileSystemAccessRule fsar = new FileSystemAccessRule(iAccount, rights, controltype);
                        ac.AddAccessRule(fsar);
                        di.SetAccessControl(ac);
                    }
                }
                catch (Exception e)
                {
                    FileWriter.LogMessage(string.Format("[LOG]:[RA] Unexpected exception thrown calling AddDirectorySecurity for folder {0}, (Security Id {1}, FileSystemRights {2}, AccessControlType {3}).", sFolder, iAccount.ToString(), rights.ToString(), controltype.ToString()));
                    FileWriter.LogMessage(e.ToString());
                }
            }
        }

        public static void RemoveDirectorySecurity(string sFolder, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(sFolder);
                    DirectorySecurity ac = di.GetAccessControl();

                    if ((di != null) && (ac != null))
                    {
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sAccount, rights, controltype);
                        // Takes the given rights away from the account's matching entries, and the
                        // ACL is then written back to the folder.
                        ac.RemoveAccessRule(fsar);
                        di.SetAccessControl(ac);
                    }
                }
                catch (Exception e)
                {
                    FileWriter.LogMessage(string.Format("[LOG]:[RA] Unexpected exception thrown calling RemoveDirectorySecurity for folder {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFolder, sAccount, rights.ToString(), controltype.ToString()));
                    FileWriter.LogMessage(e.ToString());
                }
            }
        }

        /// <summary>
        /// Rule 1 applies to ds itself (InheritOnly needs inheritance flags), rule 2 reaches only
        /// subfolders, and rule 3 reaches only files.
        /// </summary>
        public static void AddFullControlToDirectorySecurity(DirectorySecurity ds, SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype)
        {
            // A null ds is ignored without any log entry.
            if (ds != null)
            {
                FileSystemAccessRule fsar1 = new FileSystemAccessRule(
                                    iAccount,
                                    rights,
                                    InheritanceFlags.None,
                                    PropagationFlags.None,
                                    controltype);

                FileSystemAccessRule fsar2 = new FileSystemAccessRule(
                                    iAccount,
                                    rights,
                                    InheritanceFlags.ContainerInherit,
                                    PropagationFlags.InheritOnly,
                                    controltype);

                FileSystemAccessRule fsar3 = new FileSystemAccessRule(
                                    iAccount,
                                    rights,
                                    InheritanceFlags.ObjectInherit,
                                    PropagationFlags.InheritOnly,
                                    controltype);

                // All three rules are added to the same in-memory object; nothing is written to
                // disk here.
                ds.AddAccessRule(fsar1);
                ds.AddAccessRule(fsar2);
                ds.AddAccessRule(fsar3); 
            }
        }
    }
}
