// Stand-in for SerialPortTester.SerialPortFixer, outside code that repairs the settings a Windows
// serial driver keeps for a port before it is opened. There is no such driver here, so Execute
// leaves the port as it is and the open goes ahead.
namespace SerialPortTester
{
    public static class SerialPortFixer
    {
        public static void Execute(string portName)
        {
        }
    }
}
