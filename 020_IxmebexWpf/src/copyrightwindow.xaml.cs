using System.Windows;

namespace Ixmebex.Wpf
{
    /// <summary>
    /// The copyright notice opened from the about box's copyright link.
    /// </summary>
    public partial class CopyrightWindow : Window
    {
        public CopyrightWindow(string productName, string year)
        {
            InitializeComponent();
            Title = productName;
            m_CopyrightLabel.Text = productName + "\r\nCopyright © " + year + "\r\nExample Instruments Co.\r\nwww.instruments.example";
        }

        private void m_OKButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
