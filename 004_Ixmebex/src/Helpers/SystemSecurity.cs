/*
 * Grants full control to the LocalSystem account and the built-in Users group on files and
 * folders, and reorders directory DACLs into canonical order. The Set methods add rules
 * unconditionally through the Add helpers, which read a path's ACL, add one rule and write it
 * straight back. CreateFolderWithSecurity instead fills an empty DirectorySecurity and creates the
 * folder with it. The CheckAndSet methods scan the existing rules first, add only the missing
 * grants and write the ACL only when something was added. Most methods log failures through
 * WindowsEvent.Log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;
using Microsoft.Win32;
using Ixmebex.Helpers;

namespace Ixmebex.Helpers
{
    public class SystemSecurity
    {
        //  Methd to set permissions on Files.
        public static void SetFileUserSecurity(string sFileName)
        {

            // AddFileSecurity skips a missing file and logs its own failures, so a failed first
            // grant does not stop the second. An exception reaching this catch comes from outside
            // those helpers, such as building the SIDs.
            try
            {
                //  Config SSI applications are always running in the Context of App AppPool identity (LocalSystem).
                //  HDS-Manager is running as a Console application as Yourself.
                SecurityIdentifier iSID_AppPool = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                // Each call reads the ACL, adds one allow rule with no inheritance flags and
                // writes it back, so the file's ACL is written twice in total.
                AddFileSecurity(sFileName, iSID_AppPool, FileSystemRights.FullControl, AccessControlType.Allow);

                SecurityIdentifier iSID_System = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                // This SID is the built-in Users group, so every local user also gets full control
                // of the file.
                AddFileSecurity(sFileName, iSID_System, FileSystemRights.FullControl, AccessControlType.Allow);

            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex, "Helpers SystemSecurity.SetFileUserSecurity() throw an exception, setting security for file '" + sFileName + "'.");
            }
        }

        //  Methd to set permissions on Folders.
        public static void SetFolderUserSecurity(string sFolder)
        {

            // As with files, AddDirectorySecurity skips a missing folder and logs its own errors,
            // so both grants are always attempted.
            try
            {
                //  Config SSI applications are always running in the Context of App AppPool identity (LocalSystem).
                //  HDS-Manager is running as a Console application as Yourself.
                SecurityIdentifier iSID_AppPool = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                // The rule carries no inheritance flags, so it covers the folder itself only.
                // Files and subfolders already inside gain nothing through it.
                AddDirectorySecurity(sFolder, iSID_AppPool, FileSystemRights.FullControl, AccessControlType.Allow);

                SecurityIdentifier iSID_System = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                // The built-in Users group receives the same folder-only rule.
                AddDirectorySecurity(sFolder, iSID_System, FileSystemRights.FullControl, AccessControlType.Allow);

            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex, "Helpers SystemSecurity.SetFolderUserSecurity() throw an exception, setting security or folder '" + sFolder + "'.");
            }
        }

        //  Methd to set permissions on Folders.
        public static void SetUserDirectorySecurity(DirectorySecurity ds)
        {

            // Only the in-memory DirectorySecurity changes. Nothing reaches disk until the caller
            // applies it, as CreateFolderWithSecurity does when it creates the folder.
            try
            {
                //  Config SSI applications are always running in the Context of App AppPool identity (LocalSystem).
                //  HDS-Manager is running as a Console application as Yourself.
                SecurityIdentifier iSID_AppPool = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                // Adds three rules for the account: one for the folder itself, one inherited by
                // subfolders and one inherited by files.
                AddFullControlToDirectorySecurity(ds, iSID_AppPool, FileSystemRights.FullControl, AccessControlType.Allow);


                SecurityIdentifier iSID_System = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                // The Users group gets the same three rules, so a successful run leaves six
                // explicit rules on ds.
                AddFullControlToDirectorySecurity(ds, iSID_System, FileSystemRights.FullControl, AccessControlType.Allow);
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex, "Helpers SystemSecurity.SetUserDirectorySecurity() throw an exception.");
            }
        }

        /// <summary>
        /// An existing folder is left as it is, ACL included; only a newly created folder receives
        /// the LocalSystem and Users grants.
        /// </summary>
        public static void CreateFolderWithSecurity(string sPath)
        {
            try
            {
                if (!Directory.Exists(sPath))
                {
                    // Starts from an empty security object, so when no step fails the only
                    // explicit rules on the new folder are the six added by
                    // SetUserDirectorySecurity.
                    DirectorySecurity ds = new DirectorySecurity();
                    SetUserDirectorySecurity(ds);
                    // The security is applied as the folder is created. If creation throws, the
                    // catch logs the path and nothing else is attempted.
                    Directory.CreateDirectory(sPath, ds);

                }
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex, "Helpers SystemSecurity.CreateFolderWithSecurity() throw an exception creating folder '" + sPath + "'.");
            }
        }

        /// <summary>
        /// Returns true only when the folder already had both grants or the missing ones were
        /// written. It returns false for an empty or missing path, for a caller outside the
        /// Administrators role on an OS whose major version is not 5, and on any exception.
        /// </summary>
        public static bool CheckAndSetFolderSecurity(string sPath)
        {
            bool bSuccess = false;
            try
            {
                //  Who am I ?
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                SecurityIdentifier administratorsSID = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

                // The ACL is read and rewritten only on major version 5 or for an administrator.
                // Any other caller falls through with false and no change.
                if ((Environment.OSVersion.Version.Major == 5) || principal.IsInRole(administratorsSID))  //  XP asp.net always == windows, so we don't care. Otherwise we need full control.
                {

                    if (!string.IsNullOrEmpty(sPath) && Directory.Exists(sPath))
                    {
                        // All descriptor sections are read. A failure here, or anywhere in this
                        // block outside the inner try, ends in the outer catch with false.
                        DirectorySecurity dirSec = Directory.GetAccessControl(sPath, AccessControlSections.All);

                        // Puts the in-memory DACL into canonical order before any rule is added.
                        // The reordered DACL reaches disk only if a grant turns out to be missing.
                        SystemSecurity.CanonicalizeDacl(dirSec);

                        bool bLocalService = false;
                        bool bBuiltinUser = false;
                        SecurityIdentifier iSID_Local = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                        SecurityIdentifier iSID_Builtin = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

                        // Passing true for both flags includes explicit and inherited rules, so a
                        // full-control grant inherited from a parent counts as already present. A
                        // rule matches only when its rights equal FullControl exactly; a narrower
                        // rule such as Modify leaves the flag false.
                        foreach (FileSystemAccessRule ace in dirSec.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                        {
                            //  Local
                            if ((iSID_Local.Equals(ace.IdentityReference) == true) && (ace.FileSystemRights == FileSystemRights.FullControl))
                            {
                                bLocalService = true;
                            }
                            else if ((iSID_Builtin.Equals(ace.IdentityReference) == true) && (ace.FileSystemRights == FileSystemRights.FullControl))
                            {
                                bBuiltinUser = true;
                            }
                        }

                        if (!bLocalService)
                        {
                            // Adds the three folder, subfolder and file rules for the missing
                            // account, in memory only.
                            SystemSecurity.AddFullControlToDirectorySecurity(dirSec, iSID_Local, FileSystemRights.FullControl, AccessControlType.Allow);
                        }

                        if (!bBuiltinUser)
                        {
                            SystemSecurity.AddFullControlToDirectorySecurity(dirSec, iSID_Builtin, FileSystemRights.FullControl, AccessControlType.Allow);
                        }

                        // Writes only when at least one grant was missing. For example,
                        // LocalSystem present and Users missing gives true && false, so the ACL is
                        // written and the log shows LocalSystem:True, BuiltInUser:False.
                        if (!(bLocalService && bBuiltinUser))
                        {
                            try
                            {
                                Directory.SetAccessControl(sPath, dirSec);

                                // Backslashes in the logged path are doubled, so a\b appears as
                                // a\\b in the event text.
                                string Path = sPath.Replace(@"\", @"\\");
                                WindowsEvent.Log("Folder Permissions changed by CheckAndSetFolderSecurity.\n\nFolder: " + Path + "\n\nOriginal Permissions: LocalSystem:" + bLocalService + ", BuiltInUser:" + bBuiltinUser, 0, EventLogEntryType.Information);

                                bSuccess = true;
                            }
                            catch (Exception ex)
                            {
                                // A failed write is logged here and reported as false without
                                // reaching the outer catch.
                                WindowsEvent.Log(ex);
                                bSuccess = false;
                            }
                        }
                        else
                        {
                            // Both grants are already present, so the method returns true without
                            // writing, and the canonical reordering done above is not saved.
                            bSuccess = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = "CheckAndSetFolderSecurity failed in checking/setting folder security settings, for folder '" + sPath + "'.";
                WindowsEvent.Log(ex, msg);
                bSuccess = false;
            }

            return bSuccess;
        }

        //  Inetpub = w3wp runs as LocalSystem: Microsoft Explorer and Task Manager - We're OK.
        public static bool CheckAndSetFileSecurity(string sPathName, bool bLogMissingLocalSystem = true, bool bLogMissingBuiltInUser = true)
        {
            // Uses the same gate and scan as the folder version, but for one file, with no DACL
            // canonicalization and single non-inheriting rules. bUpdateFile starts false and
            // becomes true after any failing stage. Each later stage checks it and skips, so once
            // it is set the method ends with false.
            bool bSuccess = false;
            try
            {
                //  Who am I ?
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                SecurityIdentifier administratorsSID = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

                if ((Environment.OSVersion.Version.Major == 5) || principal.IsInRole(administratorsSID))  //  XP asp.net always == windows, so we don't care. Otherwise we need full control.
                {
                    bool bUpdateFile = false;

                    if (!string.IsNullOrEmpty(sPathName) && File.Exists(sPathName))
                    {
                        FileSecurity fileSec = null;
                        try
                        {
                            // If this read fails, fileSec stays null, and the flag set in the
                            // catch keeps the later stages from touching it.
                            fileSec = File.GetAccessControl(sPathName, AccessControlSections.All);
                        }
                        catch (Exception ex)
                        {
                            string msg = "CheckAndSetFileSecurity threw exception trying to get current access rule for file '" + sPathName + "'.";
                            WindowsEvent.Log(ex, msg);
                            bUpdateFile = true;
                        }

                        bool bLocalSystem = false;
                        bool bBuiltInUser = false;
                        SecurityIdentifier iSID_Local = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                        SecurityIdentifier iSID_Builtin = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

                        try
                        {
                            if (!bUpdateFile)
                            {
                                // Explicit and inherited rules both count, and only an exact
                                // FullControl match sets a flag.
                                foreach (FileSystemAccessRule ace in fileSec.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                                {
                                    //  Local
                                    if ((iSID_Local.Equals(ace.IdentityReference) == true) && (ace.FileSystemRights == FileSystemRights.FullControl))
                                    {
                                        bLocalSystem = true;
                                    }
                                    else if ((iSID_Builtin.Equals(ace.IdentityReference) == true) && (ace.FileSystemRights == FileSystemRights.FullControl))
                                    {
                                        bBuiltInUser = true;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // If the scan fails, nothing is added or written, because neither flag
                            // can be trusted.
                            string msg = "CheckAndSetFileSecurity threw exception trying to find access rule for file '" + sPathName + "'.";
                            WindowsEvent.Log(ex, msg);
                            bSuccess = false;
                            bUpdateFile = true;
                        }

                        try
                        {
                            if (!bUpdateFile)
                            {
                                if (!bLocalSystem)
                                {
                                    // AddFullControlToFileSecurity has no catch of its own, so a
                                    // failure to add lands in the catch below. The rules are added
                                    // in memory only.
                                    SystemSecurity.AddFullControlToFileSecurity(fileSec, iSID_Local, FileSystemRights.FullControl, AccessControlType.Allow);
                                }

                                if (!bBuiltInUser)
                                {
                                    SystemSecurity.AddFullControlToFileSecurity(fileSec, iSID_Builtin, FileSystemRights.FullControl, AccessControlType.Allow);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string msg = "CheckAndSetFileSecurity threw exception trying Add access rule for file '" + sPathName + "'.";
                            WindowsEvent.Log(ex, msg);
                            bSuccess = false;
                            bUpdateFile = true;

                        }

                        if (!bUpdateFile)
                        {
                            // The ACL is written back only when at least one grant was missing.
                            if (!bLocalSystem || !bBuiltInUser)
                            {
                                try
                                {
                                    File.SetAccessControl(sPathName, fileSec);

                                    // The ACL is written whatever the two log flags say; they
                                    // decide only whether an information entry is made. For
                                    // example, with bLogMissingLocalSystem false and only
                                    // LocalSystem missing, the file is updated, nothing is logged
                                    // and the result is true.
                                    if ((!bLocalSystem && bLogMissingLocalSystem) || (!bBuiltInUser && bLogMissingBuiltInUser))
                                    {
                                        string Path = sPathName.Replace(@"\", @"\\");
                                        WindowsEvent.Log("File Permissions changed by CheckAndSetFileSecurity.\n\nFile: \"" + Path + "\"\n\nOriginal Permissions: LocalSystem:" + bLocalSystem + ", BuiltInUser:" + bBuiltInUser, 0, EventLogEntryType.Information);
                                    }

                                    bSuccess = true;
                                }
                                catch (Exception ex)
                                {
                                    string msg = "CheckAndSetFileSecurity threw exception trying to set access rules.";
                                    WindowsEvent.Log(ex, msg);
                                    bSuccess = false;
                                }
                            }
                        }

                        // Both grants were already present and nothing failed, so the result is
                        // true without a write.
                        if (!bUpdateFile && bLocalSystem && bBuiltInUser)
                        {
                            bSuccess = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = "CheckAndSetFileSecurity failed in checking/setting folder security settings for file '" + sPathName + "'.";
                // Catches failures outside the inner tries, such as reading the current identity,
                // and reports false.
                WindowsEvent.Log(ex, msg);
                bSuccess = false;
            }
            return bSuccess;
        }


        //  We manage the files from asp.net side where id = NETWOK SERVICE - i.e. as WIndows services.
        public static void AddFileSecurity(string sFileName, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {

            //  We want to check and if all is OK leave it be, done this way the minium CPU is taken.
            if (FileExists(sFileName))
            {
                // A path that FileExists rejects returns silently. From here on, failures are
                // logged with the account, rights and control type instead of being thrown.
                try
                {
                    FileSecurity fs = File.GetAccessControl(sFileName);
                    if (fs != null)
                    {
                        //  e.g  Domain\Users, sAccount, FileSystemRights.FullControl, AccessControlType.Allow
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sAccount, rights, controltype);
                        // The rule built from an account name has no inheritance flags. The whole
                        // modified ACL is written back, not only the new rule.
                        fs.AddAccessRule(fsar);
                        File.SetAccessControl(sFileName, fs);
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("[LOG]:[RA] Unexpected exception thrown calling AddFileSecurity for file {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFileName, sAccount, rights.ToString(), controltype.ToString());
                    WindowsEvent.Log(ex, msg, 51717);
                }
            }
        }


        //  SecurityIdentifier
        public static void AddFileSecurity(string sFileName, SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype)
        {

            //  We want to check and if all is OK leave it be, done this way the minium CPU is taken.
            if (FileExists(sFileName))
            {
                try
                {
                    // Follows the same steps as the name-based overload, but takes the account as
                    // a SID, so no name has to be resolved.
                    FileSecurity fs = File.GetAccessControl(sFileName);
                    if (fs != null)
                    {
                        //  iAccount=NT Authority\LocalSystem, FileSystemRights.FullControl, AccessControlType.Allow
                        //  iAccount=NT Authority\NETWORK SERVICE, FileSystemRights.FullControl, AccessControlType.Allow
                        FileSystemAccessRule fsar = new FileSystemAccessRule(iAccount, rights, controltype);
                        fs.AddAccessRule(fsar);
                        File.SetAccessControl(sFileName, fs);
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("[LOG]:[RA] Unexpected exception thrown calling AddFileSecurity for file {0}, (Security Id {1}, FileSystemRights {2}, AccessControlType {3}).", sFileName, iAccount.ToString(), rights.ToString(), controltype.ToString());
                    WindowsEvent.Log(ex, msg, 51718);
                }
            }
        }

        /// <summary>
        /// Takes the same path as the name-based AddFileSecurity, but removes instead of adding.
        /// </summary>
        public static void RemoveFileSecurity(string sFileName, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {

            //  We want to check and if all is OK leave it be, done this way the minium CPU is taken.
            if (FileExists(sFileName))
            {
                try
                {
                    FileSecurity fs = File.GetAccessControl(sFileName);
                    if (fs != null)
                    {
                        //  e.g  Domain\Users, sAccount, FileSystemRights.FullControl, AccessControlType.Allow
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sAccount, rights, controltype);
                        // The result of RemoveAccessRule is not checked, so the ACL is written
                        // back even when no rule matched.
                        fs.RemoveAccessRule(fsar);
                        File.SetAccessControl(sFileName, fs);
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("[LOG]:[RA] Unexpected exception thrown calling RemoveFileSecurity for file {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFileName, sAccount, rights.ToString(), controltype.ToString());
                    WindowsEvent.Log(ex, msg, 51719);
                }
            }
        }

        /// <summary>
        /// Returns false for a missing file, for a path that names a directory, and for a null or
        /// empty path. For null or empty, the FileInfo constructor throws, and the exception is
        /// logged here.
        /// </summary>
        public static bool FileExists(string sFileName)
        {
            bool bSuccess = false;
            try
            {
                FileInfo fi = new FileInfo(sFileName);
                if ((fi != null) && fi.Exists)
                {
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("[LOG]:[RA] Unexpected exception thrown calling FileExists for file {0}.", sFileName);
                WindowsEvent.Log(ex, msg, 51720);
            }
            return bSuccess;
        }

        /// <summary>
        /// A missing folder returns silently without logging. Otherwise the folder's ACL is read
        /// through DirectoryInfo, one rule is added and the ACL is written back.
        /// </summary>
        public static void AddDirectorySecurity(string sFolder, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {

            //  We want to check and if all is OK leave it be, done this way the minium CPU is taken.
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(sFolder);
                    DirectorySecurity ds = di.GetAccessControl();
                    if ((di != null) && (ds != null))
                    {
                        // This rule has no inheritance flags, so it applies to the folder itself
                        // and is not inherited by its contents.
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sAccount, rights, controltype);
                        ds.AddAccessRule(fsar);
                        di.SetAccessControl(ds);

                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("[LOG]:[RA] Unexpected exception thrown calling AddDirectorySecurity for folder {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFolder, sAccount, rights.ToString(), controltype.ToString());
                    WindowsEvent.Log(ex, msg, 51723);
                }
            }
        }

        /// <summary>
        /// This SID-based form is the one SetFolderUserSecurity calls. It adds the same folder-only
        /// rule as the name-based overload.
        /// </summary>
        public static void AddDirectorySecurity(string sFolder, SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype)
        {
            //  We want to check and if all is OK leave it be, done this way the minium CPU is taken.
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(sFolder);
                    DirectorySecurity ds = di.GetAccessControl();
                    if ((di != null) && (ds != null))
                    {
                        //  CA-20974: Doing this again will cause it to have an inerited and non-inherited copy of this ACE applied to this object.
                        FileSystemAccessRule fsar = new FileSystemAccessRule(iAccount, rights, controltype);
                        ds.AddAccessRule(fsar);
                        di.SetAccessControl(ds);

                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("[LOG]:[RA] Unexpected exception thrown calling AddDirectorySecurity for folder {0}, (Security Id {1}, FileSystemRights {2}, AccessControlType {3}).", sFolder, iAccount.ToString(), rights.ToString(), controltype.ToString());
                    WindowsEvent.Log(ex, msg, 51724);
                }
            }
        }

        /// <summary>
        /// Takes the same path as AddDirectorySecurity, but removes the matching rule. A missing
        /// folder returns without logging.
        /// </summary>
        public static void RemoveDirectorySecurity(string sFolder, string sAccount, FileSystemRights rights, AccessControlType controltype)
        {

            //  We want to check and if all is OK leave it be, done this way the minium CPU is taken.
            if (Directory.Exists(sFolder))
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(sFolder);
                    DirectorySecurity ds = di.GetAccessControl();
                    if ((di != null) && (ds != null))
                    {
                        //  Remove A.N.Other from this folder
                        FileSystemAccessRule ace = new FileSystemAccessRule(sAccount, rights, controltype);
                        // The result is not checked, so the ACL is written back even when nothing
                        // matched.
                        ds.RemoveAccessRule(ace);
                        di.SetAccessControl(ds);

                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("[LOG]:[RA] Unexpected exception thrown calling RemoveDirectorySecurity for folder {0}, (Account {1}, FileSystemRights {2}, AccessControlType {3}).", sFolder, sAccount, rights.ToString(), controltype.ToString());
                    WindowsEvent.Log(ex, msg, 51725);
                }
            }
        }

        /// <summary>
        /// Changes only the in-memory object, and the caller must write it to disk. A null ds does
        /// nothing. A failure part-way is logged, and the rules already added stay in place.
        /// </summary>
        public static void AddFullControlToDirectorySecurity(DirectorySecurity ds, SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype)
        {
            if (ds != null)
            {
                try
                {
                    //  Inherit on folders only.
                    ds.AddAccessRule(new FileSystemAccessRule(iAccount, rights, InheritanceFlags.None, PropagationFlags.None, controltype));
                    // Together with the rule before it and the file rule after it, the grant
                    // covers three scopes. This rule (ContainerInherit with InheritOnly) reaches
                    // subfolders at every depth without applying to this folder, and ObjectInherit
                    // with InheritOnly does the same for files.
                    ds.AddAccessRule(new FileSystemAccessRule(iAccount, rights, InheritanceFlags.ContainerInherit, PropagationFlags.InheritOnly, controltype));

                    //  Inherit on files
                    ds.AddAccessRule(new FileSystemAccessRule(iAccount, rights, InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, controltype));
                }
                catch (Exception ex)
                {
                    WindowsEvent.Log(ex, "Add Access Rule to directory security for account " + iAccount.ToString() + " with rights " + rights.ToString());
                }
            }
        }

        /// <summary>
        /// Adds one non-inheriting rule to the in-memory FileSecurity. Unlike the directory version
        /// it has no catch, so errors go to the caller; a null fs does nothing.
        /// </summary>
        public static void AddFullControlToFileSecurity(FileSecurity fs, SecurityIdentifier iAccount, FileSystemRights rights, AccessControlType controltype)
        {
            if (fs != null)
            {
                fs.AddAccessRule(new FileSystemAccessRule(iAccount, rights, InheritanceFlags.None, PropagationFlags.None, controltype));
            }
        }

        /// <summary>
        /// Code CA-21554
        /// CA-21554: Workaround MS framework issue that fails on canonicalizing two ACEs from inherited to explicit rules
        /// Setting the dacl in canonical order will fix this issue. We need to canonicalize the dacl as per MSDN:
        /// https://msdn.microsoft.com/en-us/library/aa374817(v=vs.85).aspx
        /// </summary>
        /// <param name="objectSecurity"></param>
        public static void CanonicalizeDacl(NativeObjectSecurity objectSecurity)
        {
            // With null or an already canonical DACL there is nothing to do, so callers can invoke
            // this without checking first.
            if (objectSecurity == null)
                return;
            if (objectSecurity.AreAccessRulesCanonical)
                return;

            //  We need to process the SDDL representation of the security descriptor to create the appropriate RawAcl
            RawSecurityDescriptor descriptor = new RawSecurityDescriptor(objectSecurity.GetSecurityDescriptorSddlForm(AccessControlSections.All));

            // We need to temporarily separate the items in the DACL
            List<GenericAce> deniedAces = new List<GenericAce>();
            // Explicit ACEs are split by type into these lists so they can be reinserted in
            // canonical group order.
            List<GenericAce> deniedObjectAces = new List<GenericAce>();
            List<GenericAce> inheritedAces = new List<GenericAce>();
            List<GenericAce> allowedAces = new List<GenericAce>();
            List<GenericAce> allowedObjectAces = new List<GenericAce>();

            // Each inherited ACE goes to a single group whatever its type, so an inherited deny
            // ends up after the explicit allows, and inherited ACEs keep their relative order.
            foreach (GenericAce ace in descriptor.DiscretionaryAcl)
            {
                // Inherited ACEs are handled first
                if ((ace.AceFlags & AceFlags.Inherited) == AceFlags.Inherited)
                {
                    inheritedAces.Add(ace);
                    continue;
                }

                // Then the non-inherited ACEs
                switch (ace.AceType)
                {
                    // ACE types other than the four handled here, such as callback or audit types,
                    // are not copied, and the count check below then aborts.
                    case AceType.AccessAllowed:
                        allowedAces.Add(ace);
                        break;
                    case AceType.AccessDenied:
                        deniedAces.Add(ace);
                        break;
                    case AceType.AccessAllowedObject:
                        allowedObjectAces.Add(ace);
                        break;
                    case AceType.AccessDeniedObject:
                        deniedObjectAces.Add(ace);
                        break;
                }
            }

            // Now we need to rebuild the DACL in the right order since we can't add an ACE at an arbitrary position
            int aceIndex = 0;
            // Sized from the original count. aceIndex, captured by each lambda below, is the next
            // insert position and ends as the number of ACEs copied.
            RawAcl newDacl = new RawAcl(descriptor.DiscretionaryAcl.Revision, descriptor.DiscretionaryAcl.Count);

            // The resulting order is explicit denies, explicit object denies, explicit allows,
            // explicit object allows, then inherited ACEs. For example, [allow A, inherited X,
            // deny B] becomes [deny B, allow A, inherited X].
            deniedAces.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            deniedObjectAces.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            allowedAces.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            allowedObjectAces.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            inheritedAces.ForEach(x => newDacl.InsertAce(aceIndex++, x));

            // It's better to abort than lose information, so we check that all ACEs were copied over
            if (aceIndex != descriptor.DiscretionaryAcl.Count)
            {
                // For example, a 5-ACE DACL holding one callback ACE copies only 4, so a warning
                // is logged and objectSecurity is left unchanged.
                WindowsEvent.Log("The DACL cannot be canonicalized since it would potentially result in a loss of information", EventLogEntryType.Warning);
                return;
            }

            // Finally, replace the DACL and write the new security descriptor back
            descriptor.DiscretionaryAcl = newDacl;
            // The descriptor round-trips through SDDL with all sections, so owner and group are
            // written back along with the new DACL. Only the in-memory objectSecurity changes, and
            // the reordered DACL reaches the file system only if the caller writes this object
            // back.
            objectSecurity.SetSecurityDescriptorSddlForm(descriptor.GetSddlForm(AccessControlSections.All), AccessControlSections.All);
        }


    }
}
