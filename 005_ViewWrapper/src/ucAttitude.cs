namespace ViewWrapper
{
    /// <summary>
    /// The motion sensor attitude: roll, pitch (degrees) and heave (metres) over time.
    /// </summary>
    public partial class ucAttitude : ucTimeSeries
    {
        public ucAttitude()
        {
            InitializeComponent();
            m_Channels = new string[] { "Roll", "Pitch", "Heave" };
        }

        protected override double[] Sample(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway)
        {
            return new double[] { dRoll, dPitch, dHeave };
        }
    }
}
