/*
 * A ucTimeSeries view that charts three of the six values on every call.
 */
namespace ViewWrapper
{
    /// <summary>
    /// Heading, roll and pitch (degrees) over time.
    /// </summary>
    public partial class ucRealAttitude : ucTimeSeries
    {
        public ucRealAttitude()
        {
            InitializeComponent();
            m_Channels = new string[] { "Heading", "Roll", "Pitch" };
        }

        protected override double[] Sample(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway)
        {
            // All three channels share one scale, so a heading of 350 draws a 5 degree roll at
            // about 1/70 of the half-height.
            return new double[] { dHeading, dRoll, dPitch };
        }
    }
}
