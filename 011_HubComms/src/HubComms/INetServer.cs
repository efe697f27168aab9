/*
 * Network server port settings on top of IPortConfig. ServerStream.Open reads the address, socket
 * id, connection limit and UDP flag from them.
 */
namespace HubComms
{
    using System.Net;

    public interface INetServer : IPortConfig
    {
        IPAddress GetIpAddress();
        void SetIpAddress(IPAddress n);

        uint GetSocketId();
        void SetSocketId(uint n);

        ushort GetMaxConnections();
        void SetMaxConnections(ushort n);

        bool GetUdp();
        void SetUdp(bool b);
    }
}
