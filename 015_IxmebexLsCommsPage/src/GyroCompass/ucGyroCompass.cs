namespace GyroCompass
{
    /// <summary>
    /// Gyro compensation page: the "gc" settings.
    /// </summary>
    public class ucGyroCompass : LsCommsPage.ucGroupPage
    {
        public ucGyroCompass()
        {
            m_sGroup = "gc";
        }
    }
}
