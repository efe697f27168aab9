/*
 * A ucTimeSeries view that charts two of the six values on every call.
 */
namespace ViewWrapper
{
    /// <summary>
    /// Roll and pitch (degrees) over time.
    /// </summary>
    public partial class ucRollPitch : ucTimeSeries
    {
        public ucRollPitch()
        {
            InitializeComponent();
            m_Channels = new string[] { "Roll", "Pitch" };
        }

        protected override double[] Sample(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway)
        {
            // Two values, so only the first two colours, blue and red, are used.
            return new double[] { dRoll, dPitch };
        }
    }
}
