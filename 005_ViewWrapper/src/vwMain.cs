/*
 * Forwards a log message to GenericPage.s_Report, dropping it when no report is set.
 */
using PageInterfaces;

namespace ViewWrapper
{
    public class vwMain
    {
        public static void LogMsg(string sMsg)
        {
            if (GenericPage.s_Report != null)
                GenericPage.s_Report.LogMsg(sMsg);
        }

    }
}
