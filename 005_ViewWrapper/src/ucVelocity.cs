namespace ViewWrapper
{
    /// <summary>
    /// Surge, sway and heave velocity (metres per second) over time, from the change in
    /// displacement between telegrams; the first telegram only sets the start.
    /// </summary>
    public partial class ucVelocity : ucTimeSeries
    {
        public ucVelocity()
        {
            InitializeComponent();
            m_Channels = new string[] { "Surge", "Sway", "Heave" };
        }

        private double[] m_Last = null;
        private System.DateTime m_LastTime;

        protected override double[] Sample(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway)
        {
            System.DateTime now = System.DateTime.Now;
            double[] vals = null;
            double dSecs = (now - m_LastTime).TotalSeconds;
            if (m_Last != null && dSecs > 0)
            {
                vals = new double[] { (dSurge - m_Last[0]) / dSecs, (dSway - m_Last[1]) / dSecs, (dHeave - m_Last[2]) / dSecs };
            }
            m_Last = new double[] { dSurge, dSway, dHeave };
            m_LastTime = now;
            return vals;
        }
    }
}
