using PageInterfaces;

namespace LsCommsPage
{
    /// <summary>
    /// The two-argument SendCmd this folder's pages call. The flag sends at once (SendCmdNow)
    /// instead of queuing, like ILodestar's other bSendNow flags.
    /// </summary>
    public static class LodestarExtensions
    {
        public static void SendCmd(this ILodestar port, string sCmd, bool bSendNow)
        {
            if (bSendNow)
                port.SendCmdNow(sCmd);
            else
                port.SendCmd(sCmd);
        }
    }
}
