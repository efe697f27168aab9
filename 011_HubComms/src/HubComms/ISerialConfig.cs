/*
 * Serial port settings, all held as strings. SerialStream.Open converts baud rate and data bits
 * with Convert.ToInt32 and maps parity and stop bits by name.
 */
namespace HubComms
{
    public interface ISerialConfig : IPortConfig
    {
        string GetPortId();
        void SetPortId(string s);

        string GetBaudRate();
        void SetBaudRate(string s);

        string GetDataBits();
        void SetDataBits(string s);

        string GetStopBits();
        void SetStopBits(string s);

        string GetParity();
        void SetParity(string s);

        string GetBreakDuration();
        void SetBreakDuration(string s);
    }
}
