namespace LsCommsPage
{
    /// <summary>
    /// GPS mode page: the "gps" settings.
    /// </summary>
    public class ucGPS : ucGroupPage
    {
        public ucGPS()
        {
            m_sGroup = "gps";
        }
    }
}
