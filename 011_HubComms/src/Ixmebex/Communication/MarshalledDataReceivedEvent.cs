/*
 * Receive callback that takes the bytes by value and returns nothing.
 */
namespace Ixmebex.Communication
{
    public delegate void MarshalledDataReceivedEvent(byte[] BytesReceived);
}
