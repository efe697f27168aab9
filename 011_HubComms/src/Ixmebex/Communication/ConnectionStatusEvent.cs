/*
 * Callback carrying a new connection status; the streams subscribe their ConnectionUpdate through
 * it.
 */
namespace Ixmebex.Communication
{
    public delegate void ConnectionStatusEvent(ConnectionStatus conn);
}
