/*
 * Declares shared notification delegate types and static slots for the port and the error
 * reporter.
 */
using System;
using HubComms;


namespace PageInterfaces
{
    public class GenericPage
    {
        public delegate void PropertyChangedHandler();
        public delegate void ReceiveLine(String sLine);


        public static ILodestar s_Port = null;
        public static IErrorReport s_Report = null;
    }
}
