/*
 * Sends messages to both the Debug and Trace outputs, and builds a text stack trace of the calling
 * frames with each line prefixed by a keyword the caller supplies. GetStackTrace(int) passes an
 * empty keyword to the two-argument overload.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Ixmebex.Helpers
{
    public class DebugPlus
    {
        public static void WriteLine(string msg)
        {
            // Debug output appears only in builds with DEBUG defined and Trace output only with
            // TRACE defined, so writing to both covers either kind of build.
            Debug.WriteLine(msg);
            Trace.WriteLine(msg);
        }

        public static string GetStackTrace(int nMaxDepth)
        {
            return GetStackTrace(nMaxDepth, "");
        }

        public static string GetStackTrace(int nMaxDepth, String prependKeyword)
        {
            String stackTrace = String.Empty;
            try
            {               
                // Passing true captures file names and line numbers, and these are present only
                // when symbol files are available.
                StackTrace trace = new StackTrace(true);
                stackTrace += "\n" + prependKeyword + "  ------Begin Stack------\n";
                // skip the first frame as its the line of call - always relevant.
                for (int i = 1; (i < trace.FrameCount) && i < nMaxDepth; i++)
                {
                    // Frame 0 is this method, so reading starts at 1. At most nMaxDepth - 1 frames
                    // are listed: 5 gives frames 1 to 4, and 1 or less gives only the header and
                    // footer.
                    StackFrame frame = trace.GetFrame(i);
                    String fileName = frame.GetFileName();
                    stackTrace += String.Format("{0}  {1}, {2}, {3}\n", prependKeyword, Path.GetFileName(fileName), frame.GetFileLineNumber(), frame.GetMethod());
                    // The frame without a file name has already been written when the loop stops
                    // here.
                    if (fileName == null || fileName == "")
                    {
                        break;  // the first null frame indicates the transition between managed code and 
                                // some black box code so we stop there.
                    }
                }
                stackTrace += (prependKeyword + "  ------End Stack------\n");
            }
            catch (Exception)
            {
            }

            // If an exception occurs, the text gathered so far is returned, possibly without the
            // footer.
            return stackTrace;
        }

        public static void DebugWriteStackTrace(int nMaxDepth)
        {
            GetStackTrace(nMaxDepth);
        }


        public static void DebugTrace(string format, params object[] args)
        {
            DebugTrace(ConsoleColor.White, format, args);
        }

        public static void DebugTrace(ConsoleColor colour, string format, params object[] args)
        {
        }
    }
}
