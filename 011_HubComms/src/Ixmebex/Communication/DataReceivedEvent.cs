/*
 * Receive callback; the ref buffer lets a handler replace the data, and the handler returns a
 * bool.
 */
namespace Ixmebex.Communication
{
    public delegate bool DataReceivedEvent(ref byte[] BytesReceived);
}
