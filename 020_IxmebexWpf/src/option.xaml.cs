/*
 * A user control that shows a text label next to an optional tick image: setting Checked to true
 * shows a green tick bitmap, and setting it to false clears the image. The bitmap is loaded once
 * by the static constructor from a pack URI and shared by every instance.
 */
using System;
using System.IO;
using System.Reflection;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Ixmebex.Wpf
{
    /// <summary>
    /// Interaction logic for option.xaml
    /// </summary>
    public partial class Option : UserControl
    {
        /// <summary>
        /// The executing assembly's file name without extension, e.g. "Foo.Wpf.dll" gives
        /// "Foo.Wpf", so the pack URI below points at resources compiled into that assembly.
        /// </summary>
        private static string s_ModuleName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
        private static string s_ImageURIbase = @"pack://application:,,,/" + s_ModuleName + @";component/Images/";
        private static BitmapImage s_TickImage;

        private bool m_Checked;

        public Option()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once before the first Option is used; the BeginInit/EndInit pair makes the
        /// UriSource take effect, so all instances reuse one loaded image.
        /// </summary>
        static Option()
        {
            s_TickImage = new BitmapImage();
            s_TickImage.BeginInit();
            s_TickImage.UriSource = new Uri(s_ImageURIbase + @"DarkGreenTick20x20.png");
            s_TickImage.EndInit();
        }

        public bool Checked
        {
            get { return m_Checked; }

            set
            {
                m_Checked = value;
                if (m_Checked)
                {
                    m_Image.Source = s_TickImage;
                }
                else
                {
                    m_Image.Source = null;
                }
            }
        }

        public string Text
        {
            get { return m_Text.Text; }
            set { m_Text.Text = value; }
        }
    }
}
