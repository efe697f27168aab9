/*
 * Orders file paths by last write time, oldest first, for use with Array.Sort. Each comparison
 * reads both files' timestamps from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace Ixmebex.Helpers
{
    public class FilePathsDateASCComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            try
            {
                string sPathA = (string)x;
                string sPathB = (string)y;

                FileInfo fiA = new FileInfo(sPathA);
                FileInfo fiB = new FileInfo(sPathB);

                // Comparing B to A and negating gives ascending order: if A was written earlier,
                // Compare returns 1 and the result is -1. A failed cast or lookup makes the pair
                // compare equal.
                return DateTime.Compare(fiB.LastWriteTime, fiA.LastWriteTime) * -1;

            }
            catch (Exception)
            {
               
            }

            //  If ever we go wrong, return normality only.
            return 0;
        }
    }
}
