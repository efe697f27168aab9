/*
 * Error sink for logging text, sending a raw report, or raising an alarm telegram.
 */
namespace HubComms
{
    using Ixmebex.HubHelper;

    public interface IErrorReport
    {
        void LogMsg(string sMsg);

        void Report(byte[] bMsg);

        void SendAlarm(Telegram tg);
    }
}
