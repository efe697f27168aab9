/*
 * Holds one set of port settings as text, plus a multiplex flag, and compares two sets field by
 * field, so separate objects with the same values count as equal.
 */
using System;

namespace HubConfig
{
    class SerialPortSettings
    {
        public string mBaudRate;
        public string mParity;
        public string mStopBits;
        public string mDataBits;
        public bool   bMultiplex;

        /// <summary>
        /// bMplex defaults to true, so callers who pass only the four strings get a multiplexed
        /// setting.
        /// </summary>
        public SerialPortSettings(string BaudRate, string Parity, string StopBits, string DataBits, bool bMplex = true)
        {
            mBaudRate = BaudRate;
            mParity = Parity;
            mStopBits = StopBits;
            mDataBits = DataBits;
            bMultiplex = bMplex;
        }

        public override bool Equals(object obj)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(obj, null) || GetType() != obj.GetType())
            {
                return false;
            }

            // Convert the parameter.
            SerialPortSettings sps = (SerialPortSettings)obj;


            // String == compares contents, not references.
            return (  (mBaudRate == sps.mBaudRate) 
                  &&  (mParity == sps.mParity)   
                  &&  (mStopBits == sps.mStopBits) 
                  &&  (mDataBits == sps.mDataBits)
                  &&  (bMultiplex == sps.bMultiplex) );
        }

        public override  int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    
}
