/*
 * Holds one analogue output pin's settings (quantity, scale and lever-arm id) and converts them to
 * and from the device's command text. SetParams fills an instance from a parsed reply, isModified
 * compares it with values read from the page, and the static SetCmd builds the output-and-scale
 * part of an outgoing command from a combo index.
 */
using System;
using PageInterfaces;

namespace ALogPage
{

    /// <summary>
    /// Values 0..7 follow the page's combo item order, so an output cast to int is its combo index.
    /// </summary>
    public enum AlogOutput { NONE, PITCH, ROLL, YAW, HDG_SIN, HDG_COS, HEAVE, VZ };

    public enum AlogPins : byte { Pin0 = 1, Pin1, Pin2, Pin3 };
    public class Alog
    {
        public AlogPins m_Pin;
        public AlogOutput m_Output;
        public double m_Scale;
        public byte m_LeverArm;
        public bool m_bEnabled;

        /// <summary>
        /// SetCmd indexes this by combo position, so it must keep enum order.
        /// </summary>
        private static AlogOutput[] Outputs = new AlogOutput[]{AlogOutput.NONE,
                                                   AlogOutput.PITCH,
                                                   AlogOutput.ROLL,
                                                   AlogOutput.YAW,
                                                   AlogOutput.HDG_SIN,
                                                   AlogOutput.HDG_COS,
                                                   AlogOutput.HEAVE,
                                                   AlogOutput.VZ
                                                    };

        public Alog(AlogPins p)
        {
            m_Pin      = p;
            m_Output   = AlogOutput.NONE;
            m_Scale    = 1.0;
            m_LeverArm = 0;
        }

        /// <summary>
        /// The scale only counts when the stored output is not NONE. For example, a stored NONE,
        /// combo index 0 and scale 10.0 against a stored 1.0 gives false when the lever arm
        /// matches.
        /// </summary>
        public bool isModified(int nOutput, double dScale, byte la)
        {
            bool bModified = false;
            if( nOutput != Convert.ToInt32( m_Output ) ||
              ((int)m_Output != 0 && dScale != m_Scale     ) ||
              la != m_LeverArm)
            {
                bModified = true;
            }

            return bModified;
        }

        /// <summary>
        /// Only captured parameters are applied. Output comes before Hdg in the parameter list, so
        /// 'HDG 10 COS' first becomes HDG_SIN and is then turned into HDG_COS.
        /// </summary>
        public void SetParams(CommandSet cmd)
        {
            foreach(ParseCfgParam p in cmd.m_lsParams)
            {
                if(p.m_bSet)
                {
                    switch(p.m_sName)
                    {
                        case "Output":   
                            m_Output = AlogCfg.StringToOutput(p.sValue);
                            break;

                        case "Scale":    
                            // A missing scale falls back to 1.0; other values parse with the
                            // invariant culture.
                            if( string.IsNullOrEmpty(p.sValue))
                                m_Scale = 1.0;
                            else
                                m_Scale = Convert.ToDouble( p.sValue, System.Globalization.CultureInfo.InvariantCulture ); 
                            break;

                        case "Hdg":      
                            if( m_Output == AlogOutput.HDG_SIN &&  p.sValue == "COS")
                                m_Output = AlogOutput.HDG_COS;
                            break;

                        case "Lid":
                            m_LeverArm = Convert.ToByte( p.sValue );
                            break;

                    }
                }
            }
        }

        public override string ToString()
        {
            string sReturn = "";
            switch(m_Output)
            {
                case AlogOutput.HDG_SIN:
                    sReturn = "Heading (Sine)";
                    break;
                case AlogOutput.HDG_COS:
                    sReturn = "Heading (Cosine)";
                    break;
                
                default:
                    sReturn = m_Output.ToString();
                    break;
            }
            
            return sReturn;
        }

        /// <summary>
        /// Index 1 with '10.0' gives 'PITCH 10.0', index 5 gives 'hdg 10.0 COS', and index 0 gives
        /// 'none'. An index outside 0..7 throws IndexOutOfRangeException.
        /// </summary>
        public static string SetCmd(int nIndex, string sScale)
        {
            string sReturn = "none";
            switch(Outputs[nIndex])
            {
                case AlogOutput.HDG_SIN:
                    sReturn = String.Format("hdg {0} SIN", sScale);
                    break;

                case AlogOutput.NONE:
                    break;

                case AlogOutput.HDG_COS:
                    sReturn = String.Format("hdg {0} COS", sScale);
                    break;
                default:
                    sReturn = String.Format("{0} {1}", Outputs[nIndex].ToString(), sScale);
                    break;
            }

            return sReturn;
        }
    }
}
