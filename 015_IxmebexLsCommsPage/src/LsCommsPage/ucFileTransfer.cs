namespace LsCommsPage
{
    /// <summary>
    /// File transfer protocol control page: the "ft" settings.
    /// </summary>
    public class ucFileTransfer : ucGroupPage
    {
        public ucFileTransfer()
        {
            m_sGroup = "ft";
        }
    }
}
