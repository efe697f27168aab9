namespace LsCommsPage
{
    /// <summary>
    /// SD card control page: the "sd" settings.
    /// </summary>
    public class ucLodestarSDCard : ucGroupPage
    {
        public ucLodestarSDCard()
        {
            m_sGroup = "sd";
        }
    }
}
