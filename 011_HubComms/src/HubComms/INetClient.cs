/*
 * Network client port settings on top of IPortConfig: socket id, IP address, and the UDP and retry
 * flags, each as a get/set pair.
 */
namespace HubComms
{
    using System.Net;

    public interface INetClient : IPortConfig
    {
        uint GetSocketId();
        void SetSocketId(uint n);

        IPAddress GetIpAddress();
        void SetIpAddress(IPAddress n);

        bool GetUdp();
        void SetUdp(bool b);

        bool GetRetry();
        void SetRetry(bool b);
    }
}
