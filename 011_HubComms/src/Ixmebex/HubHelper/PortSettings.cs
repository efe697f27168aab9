namespace Ixmebex.HubHelper
{
    /// <summary>
    /// The serial settings offered in the port dialogs. Stop bits are in the order that
    /// HubConfigMain.FindIndexOfStopBits counts.
    /// </summary>
    public static class PortSettings
    {
        private static readonly object[] s_Baudrates = { "4800", "9600", "19200", "38400", "57600", "115200" };

        public static object[] Baudrates(int lodestarVersion)
        {
            return s_Baudrates;
        }

        public static readonly object[] Databits = { "7", "8" };
        public static readonly object[] Stopbits = { "None", "One", "OnePointFive", "Two" };
        public static readonly object[] Paritybits = { "None", "Odd", "Even", "Mark", "Space" };

        public static readonly object[] LodestarDatabits = { "7", "8" };
        public static readonly object[] LodestarParitybits = { "None", "Odd", "Even" };
    }
}
