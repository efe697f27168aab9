/*
 * Declares the contract for a connection object: queued and immediate command sending, telegram
 * and raw byte sending, data and connection-status listener registration, connecting and
 * disconnecting, endpoint reconfiguration, and command, escape and bootloader mode switches.
 */
using HubComms;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using System.Net;

namespace PageInterfaces
{
    public interface ILodestar
    {
        void SendCmd(string sCmd);

        void SendCmdNow(string sCmd);

        void SendTelegram(Telegram telegram);

        void AddDataReceivedListener(DataReceivedEvent ev);

        void RemoveDataReceivedListener(DataReceivedEvent ev);

        ConnectionStatus GetStatus();
        void SubscribeToConnection(ConnectionStatusEvent ev);
        void UnsubscribeToConnection(ConnectionStatusEvent ev);

        void Connect();
        void Disconnect();

        /// <summary>
        /// Takes the endpoint as an IPAddress plus an unsigned socket number, not as a single
        /// endpoint object.
        /// </summary>
        void UpdatePortCfg(IPAddress ip, uint nSocket);
        void CloseWhenEmpty();
        void SetCommandMode(bool bSendNow);
        void SetEscape(bool bSendNow);
        void SetForceEscape(bool bSendNow);
        bool isCommandMode();

        void ResetConnection();
        void SendByteArray(byte[] dbuffer);
        bool IsType(StreamFormat format);

        void SendBootLoaderCommandEntrySeq(bool bSendNow);
        void SetBootLoaderCommandmode(bool bValue);
        void SetBootLoaderEscape();
    }
}
