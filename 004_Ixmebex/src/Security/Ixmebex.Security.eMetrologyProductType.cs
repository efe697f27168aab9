/*
 * Metrology product kinds. ConnectApp is shown as 'Connect' through its Description.
 */
namespace Ixmebex.Security
{
    public enum eMetrologyProductType
    {
        [System.ComponentModel.Description("Unknown")]
        UnknownMetrologyProduct = 0,

        [System.ComponentModel.Description("Connect")]
        ConnectApp = 1
    }
}
