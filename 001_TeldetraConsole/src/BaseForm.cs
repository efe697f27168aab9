using System.Windows.Forms;

namespace TeldetraConsole
{
    /// <summary>
    /// Base of the console's own windows.
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
        }
    }
}
