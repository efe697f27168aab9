/*
 * A ucTimeSeries view that charts three of the six values on every call.
 */
namespace ViewWrapper
{
    /// <summary>
    /// Surge, sway and heave (metres) over time.
    /// </summary>
    public partial class ucDisplacement : ucTimeSeries
    {
        public ucDisplacement()
        {
            InitializeComponent();
            m_Channels = new string[] { "Surge", "Sway", "Heave" };
        }

        protected override double[] Sample(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway)
        {
            // The order must match m_Channels, since the chart pairs value c with legend name c
            // and colour c: blue, red, green.
            return new double[] { dSurge, dSway, dHeave };
        }
    }
}
