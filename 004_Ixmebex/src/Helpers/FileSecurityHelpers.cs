/*
 * Grants Windows file and folder permissions by editing access control lists with the
 * System.Security.AccessControl types. The Set* methods bundle calls to the single-rule Add*
 * methods. Each Add* method reads a path's current ACL, changes one rule and writes the whole ACL
 * back, so every rule costs its own read and write. SetUserDirectorySecurity and
 * AddFullControlToDirectorySecurity instead fill a DirectorySecurity object in memory, which
 * CreateFolderWithSecurity hands to Directory.CreateDirectory so the new folder starts with those
 * rules. Each void method that takes a path catches its own failures, tracing some and dropping
 * others, so its caller sees neither a result nor an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Collection of useful file security helpers.
    /// </summary>
    public static class FileSecurityHelpers
    {
        /// <summary>
        /// Gives SYSTEM and the built-in Users group full control of an existing file; a missing
        /// file is skipped without notice, because AddFileSecurity checks FileExists first.
        /// </summary>
        public static void SetFileUserSecurity(string sFileName)
        {
            try
            {
                // SYSTEM is passed as an account name, which must be resolved to a SID before the
                // ACL can be written, while the Users group is given directly as a well-known SID.
                AddFileSecurity(sFileName, @"SYSTEM", FileSystemRights.FullControl, AccessControlType.Allow);
                AddFileSecurity(sFileName, new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
            }
            catch (Exception e)
            {
                // AddFileSecurity catches its own errors, so this handler is only reached by work
                // done outside it, such as building the SecurityIdentifier.
                Trace.WriteLine("Helpers SystemSecurity.SetFileUserSecurity() throw an exception.  Exception Info: " + e.ToString());
            }
        }

        /// <summary>
        /// Makes the same two grants on a folder; AddDirectorySecurity builds its rules without
        /// inheritance flags, so they cover the folder itself and not the files or subfolders
        /// inside it.
        /// </summary>
        public static void SetFolderUserSecurity(string sFolder)
        {
            try
            {
                AddDirectorySecurity(sFolder, @"SYSTEM", FileSystemRights.FullControl, AccessControlType.Allow);
                AddDirectorySecurity(sFolder, new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow); 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only edits the given object in memory; nothing reaches disk until the caller applies it,
        /// as CreateFolderWithSecurity does. Through AddFullControlToDirectorySecurity it adds
        /// three rules for BuiltinSystemOperatorsSid and three for BuiltinUsersSid, six in all.
        /// </summary>
        public static void SetUserDirectorySecurity(DirectorySecurity ds)
        {
            AddFullControlToDirectorySecurity(ds, new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinSystemOperatorsSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
            AddFullControlToDirectorySecurity(ds, new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
        }

        /// <summary>
        /// Does nothing when the folder already exists, so an existing folder keeps its ACL. Any
        /// failure, such as an invalid path or denied access, is swallowed, and the caller cannot
        /// tell whether the folder was made.
        /// </summary>
        public static void CreateFolderWithSecurity(string sPath)
        {
            try
            {
                if (!Directory.Exists(sPath))
                {
                    // A fresh DirectorySecurity holds no rules, so the rules CreateDirectory
                    // receives are the ones SetUserDirectorySecurity adds next.
                    DirectorySecurity directorySecurity = new DirectorySecurity();
                    SetUserDirectorySecurity(directorySecurity);
                    Directory.CreateDirectory(sPath, directorySecurity);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works as a read, modify, write round trip: GetAccessControl reads the ACL, AddAccessRule
        /// changes that copy, and SetAccessControl writes it back; without the last step the file
        /// would stay unchanged. An account name that cannot be resolved, or a denied write, ends
        /// in the catch and goes to Trace.
        /// </summary>
        public static void AddFileSecurity(
            string sFileName,
            string sAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if (FileExists(sFileName))
            {
                try
                {
                    FileSecurity fSecurity = File.GetAccessControl(sFileName);
                    if (fSecurity != null)
                    {
                        fSecurity.AddAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));
                        File.SetAccessControl(sFileName, fSecurity);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(string.Format("AddFileSecurity exception adding security for file '{0}'.  Exception Info: {1}", sFileName, e.ToString()));
                }
            }
        }

        /// <summary>
        /// Takes a SecurityIdentifier instead of a name, so no account-name lookup is involved;
        /// otherwise it uses the same round trip.
        /// </summary>
        public static void AddFileSecurity(
            string sFileName,
            System.Security.Principal.SecurityIdentifier iAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if (FileExists(sFileName))
            {
                try
                {
                    FileSecurity fSecurity = File.GetAccessControl(sFileName);
                    if (fSecurity != null)
                    {
                        fSecurity.AddAccessRule(new FileSystemAccessRule(iAccount, rights, controltype));
                        File.SetAccessControl(sFileName, fSecurity);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(string.Format("AddFileSecurity exception adding security for file '{0}'.  Exception Info: {1}", sFileName, e.ToString()));
                }
            }
        }

        /// <summary>
        /// Uses the same round trip as AddFileSecurity, but strips the given rights from rules
        /// whose account and allow or deny type match. The result of RemoveAccessRule is not
        /// checked, so a file without such a rule is written back unchanged. Failures are dropped
        /// without a trace.
        /// </summary>
        public static void RemoveFileSecurity(
            string sFileName,
            string sAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if (FileExists(sFileName))
            {
                try
                {
                    FileSecurity fSecurity = File.GetAccessControl(sFileName);
                    if (fSecurity != null)
                    {
                        fSecurity.RemoveAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));
                        File.SetAccessControl(sFileName, fSecurity);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Never throws. A null, empty or malformed path makes the FileInfo constructor throw,
        /// which is caught and gives false. A directory path also gives false, since
        /// FileInfo.Exists is true only for files.
        /// </summary>
        public static bool FileExists(string sFileName)
        {
            bool bExists = false;
            try
            {
                FileInfo fInfo = new FileInfo(sFileName);
                if ((fInfo != null) && (fInfo.Exists))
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
        /// Directory.Exists returns false instead of throwing for a bad path, so only real folders
        /// reach the round trip. The rule has no inheritance flags and so affects the folder alone.
        /// </summary>
        public static void AddDirectorySecurity(
            string sFolder,
            string sAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo(sFolder);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    if ((dInfo != null) && (dSecurity != null))
                    {
                        dSecurity.AddAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));

                        dInfo.SetAccessControl(dSecurity);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(string.Format("AddDirectorySecurity exception adding security for folder '{0}'.  Exception Info: {1}", sFolder, e.ToString()));
                }
            }
        }

        /// <summary>
        /// Takes a SecurityIdentifier instead of an account name; the round trip and the
        /// folder-only reach of the rule are the same.
        /// </summary>
        public static void AddDirectorySecurity(
            string sFolder,
            System.Security.Principal.SecurityIdentifier iAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo(sFolder);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    if ((dInfo != null) && (dSecurity != null))
                    {
                        dSecurity.AddAccessRule(new FileSystemAccessRule(iAccount, rights, controltype));

                        dInfo.SetAccessControl(dSecurity);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(string.Format("AddDirectorySecurity exception adding security for folder '{0}'.  Exception Info: {1}", sFolder, e.ToString()));
                }
            }
        }

        /// <summary>
        /// Strips the given rights from matching rules on a folder and drops any failure silently.
        /// </summary>
        public static void RemoveDirectorySecurity(
            string sFolder,
            string sAccount,
            FileSystemRights rights,
            AccessControlType controltype)
        {
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo(sFolder);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    if ((dInfo != null) && (dSecurity != null))
                    {
                        dSecurity.RemoveAccessRule(new FileSystemAccessRule(sAccount, rights, controltype));

                        dInfo.SetAccessControl(dSecurity);
                    }
                }
                catch
                {
                }
            }
        }

        // Based on http://www.codeproject.com/KB/cs/DirectorySecurity.aspx
        public static void AddFullControlToDirectorySecurity(
           DirectorySecurity ds,
           System.Security.Principal.SecurityIdentifier iAccount,
           FileSystemRights rights,
           AccessControlType controltype)
        {
            // Adds three rules with the same rights: one without inheritance, which applies to the
            // folder itself; one with ContainerInherit and InheritOnly, which is inherited by
            // subfolders but not applied here; and one with ObjectInherit and InheritOnly, which
            // is inherited by files only. A null ds adds nothing and raises no error.
            if (ds != null)
            {
                //*********************************
                // Add Folder Inheritance
                //*********************************
                ds.AddAccessRule(new FileSystemAccessRule(iAccount, rights, InheritanceFlags.None, PropagationFlags.None, controltype));

                //*********************************
                // Add File Inheritance
                //*********************************
                ds.AddAccessRule(new FileSystemAccessRule(iAccount, rights, InheritanceFlags.ContainerInherit, PropagationFlags.InheritOnly, controltype));

                //*********************************
                // Add Sub Folder Inheritance
                //*********************************
                ds.AddAccessRule(new FileSystemAccessRule(iAccount, rights, InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, controltype));
            }
        }

    }

}
