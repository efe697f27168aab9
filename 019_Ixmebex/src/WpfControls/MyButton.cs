using System.Windows.Controls;
using System.Windows.Media;

namespace Ixmebex.WpfControls
{
    /// <summary>
    /// A button that can be greyed (disabled) and given a preset OK or Cancel colour.
    /// </summary>
    public class MyButton : Button
    {
        public enum Style
        {
            OK,
            Cancel,
        }

        private Style m_PresetStyle;

        public bool Greyed
        {
            get { return !IsEnabled; }
            set { IsEnabled = !value; }
        }

        public Style PresetStyle
        {
            get { return m_PresetStyle; }
            set
            {
                m_PresetStyle = value;
                Background = (value == Style.OK) ? Brushes.LightGreen : Brushes.LightPink;
            }
        }
    }
}
