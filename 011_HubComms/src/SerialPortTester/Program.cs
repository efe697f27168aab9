/*
 * Runs SerialPortFixer on COM1, then opens COM1, writes "test" and closes the port on dispose.
 */
namespace SerialPortTester
{
    class Program
    {
        static void Main(string[] args)
        {
            SerialPortFixer.Execute("COM1");

            using (var port = new System.IO.Ports.SerialPort("COM1"))
            {
                port.Open();
                port.Write("test");
            }
        }
    }
}
