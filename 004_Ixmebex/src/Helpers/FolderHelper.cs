using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Collections;

namespace Ixmebex.Helpers
{
    ////  Before we installer switched to a special InstallFolderHelper.cs 
    // It was ok to conditionally install against XP C:\Documents and Settings\All Users\Documents\ even though on win7 we needed c:\ProgramData\
    //  However we used actual positioning functions here the XP was being installed !
    //  We now use .net Environment.GetFolderPath(Environment.SpecialFolder.[your needs here]) functions, we get it right regardless of Win7 xp
    public class FolderHelper
    {
        /// <summary>
        /// Built from the system drive, e.g. SystemDirectory "C:\Windows\system32" gives "C:". Any
        /// major version 6 or above takes the Users layout, 5.1 and 5.2 take the older layout, and
        /// anything else returns an empty string.
        /// </summary>
        public static string GetPublicFolderPath()
        {
            string sFolder = "";

            // Get the operating system information.
            OperatingSystem osInfo = Environment.OSVersion;

            //  Grab the system drive for use with Public Folders.
            string driveWin = Environment.SystemDirectory.Substring(0, Environment.SystemDirectory.IndexOf('\\')); //XP? x64?
            
            //  Windows 7
            if ((osInfo.Version.Major >= 6) && (osInfo.Version.Minor >= 0))
            {
                sFolder = driveWin + @"\Users\Public\Documents";
            }
            else
            //  Windows XP
            if ((osInfo.Version.Major == 5) && (osInfo.Version.Minor >= 1))
            {
                sFolder = driveWin + @"\Documents and Settings\All Users\Documents";
            }
            else
            {
                sFolder = ""; // No Idea!
            }

            return sFolder;
        }


        public static string GetPrivateFolderPath()
        {
            // Resolved by the framework for the running OS, so no version check is needed here.
            String winarg = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);// For Windows 7, this returns C:\ProgramData\

            return winarg;
        }


        public static string GetSpecialFolderPath(Environment.SpecialFolder eFolder)
        {
            return Environment.GetFolderPath(eFolder);
        }

        //  Danger of throwing exceptions as the files are being looked at however they are being changed.
        public static string[] GetFilesByDateOrder(string sPath, string sSearch, eOrder order)
        {
            // Stays null when the folder is missing or listing fails. When the folder exists but
            // nothing matches, an empty array is returned instead, so callers must handle both.
            string[] sFiles = null;

            try
            {
                if (Directory.Exists(sPath))
                {
                    //  Get everything from the folder
                    sFiles = Directory.GetFiles(sPath, sSearch);

                    if ((null != sFiles) && (sFiles.Length > 0))
                    {
                        IComparer FilePathsCompare = null;
                        // Any order other than ASC, including NONE, sorts newest first.
                        if (order == eOrder.ASC)
                        {
                            FilePathsCompare = new FilePathsDateASCComparer();
                        }
                        else
                        {
                            FilePathsCompare = new FilePathsDateDESCComparer();
                        }

                        // The comparers read file times on every comparison, so files changing
                        // during the sort can give an inconsistent order. If Array.Sort throws,
                        // the catch returns the array unsorted or partly sorted.
                        Array.Sort(sFiles, FilePathsCompare);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("Unexpected exception occurred when calling " +
                                            "GetFilesByDateOrder() with params sPath={0}, sSearch={1} and order={2}. ",
                                            sPath, sSearch, order.ToString());
                WindowsEvent.Log(ex, msg);
            }

            return sFiles;
        }

        public static string[] GetFilesRecursively(string sPath, string sSearch)
        {
            // Null when the folder is missing or on any failure. One unreadable subfolder aborts
            // the whole recursive listing.
            string[] sFiles = null;

            try
            {
                if (Directory.Exists(sPath))
                {
                    //  Get everything from the folder and its subfolders
                    sFiles = Directory.GetFiles(sPath, sSearch, SearchOption.AllDirectories);
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("Unexpected exception occurred when calling " +
                                            "GetFilesRecursively() with params sPath={0}, sSearch={1}.",
                                            sPath, sSearch);
                WindowsEvent.Log(ex, msg);
            }

            return sFiles;
        }

        /// <summary>
        /// Never returns null. ASC keeps files created after epoch and last written before epoch +
        /// RangeTS, e.g. epoch 10:00 and 1h keeps a file written at 10:40 but not one at 11:10.
        /// DESC keeps files created before epoch and written after epoch - RangeTS. NONE matches
        /// nothing, so the list is empty.
        /// </summary>
        public static List<string> GetFilesByDateOrderFromDateTime(string sPath, string sSearch, eOrder order, DateTime epoch, TimeSpan RangeTS)
        {
            List<string> files = new List<string>();

            try
            {
                string[] sFiles = GetFilesByDateOrder(sPath, sSearch, order);

                if (null != sFiles)
                {
                    //  Every file
                    foreach (string path in sFiles)
                    {
                        //  Get the file
                        FileInfo file = new FileInfo(path);

                        bool bIsInRange = false;

                        if (order == eOrder.ASC)
                        {
                            //  Is it in or after our epoch - only then do we care
                            if (file.LastWriteTime.CompareTo(epoch) > 0)
                            {
                                // Overflow past DateTime.MaxValue throws. The catch then returns
                                // the files gathered so far.
                                DateTime dtTo = epoch.Add(RangeTS);

                                //  Is it in or after our epoch - only then do we care
                                if ((file.CreationTime > epoch) && (file.LastWriteTime < dtTo))
                                {
                                    bIsInRange = true;
                                }
                            }
                        }

                        if (order == eOrder.DESC)
                        {
                            //  Is it before our epoch - only then do we care
                            if (file.CreationTime.CompareTo(epoch) < 0)
                            {
                                DateTime dtTo = epoch.Subtract(RangeTS);

                                //  Is it within the range before our epoch - only then do we care
                                if ((file.LastWriteTime > dtTo) && (file.CreationTime < epoch))
                                {
                                    bIsInRange = true;
                                }
                            }
                        }

                        if (bIsInRange)
                        {
                            files.Add(path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("Unexpected exception occurred when calling " +
                                            "GetFilesByDateOrder() with params sPath={0}, sSearch={1} and order={2}. ",
                                            sPath, sSearch, order.ToString());
                WindowsEvent.Log(ex, msg);
            }

            return files;
        }

        /// <summary>
        /// There is no try here, so a missing folder or bad pattern throws to the caller. Sorting
        /// is optional; the range scan always runs.
        /// </summary>
        public static string[] GetFilesAndDateTimeRange(string sPath, string sSearch, SearchOption eSearchOption, ref DateTime dtFrom, ref DateTime dtTo, eOrder order = eOrder.NONE)
        {
            string[] sFiles = Directory.GetFiles(sPath, sSearch, eSearchOption);

            if (order != eOrder.NONE)
            {
                if ((null != sFiles) && (sFiles.Length > 0))
                {
                    IComparer FilePathsCompare = null;
                    if (order == eOrder.ASC)
                    {
                        FilePathsCompare = new FilePathsDateASCComparer();
                    }
                    else
                    {
                        FilePathsCompare = new FilePathsDateDESCComparer();
                    }

                    Array.Sort(sFiles, FilePathsCompare);
                }
            }

            // Starting from the extremes means an empty folder leaves dtFrom > dtTo (MaxValue,
            // MinValue), which callers can use to detect no files.
            dtFrom = DateTime.MaxValue;
            dtTo = DateTime.MinValue;

            //  No need to sort, we simply scan all the files for the start and stop range.
            foreach (string sFile in sFiles)
            {
                FileInfo fi = new FileInfo(sFile);
                if (fi.CreationTime < dtFrom)
                {
                    dtFrom = fi.CreationTime;
                }

                if (fi.LastWriteTime > dtTo)
                {
                    dtTo = fi.LastWriteTime;
                }
            }

            return sFiles;
        }
    }
}
