using System.Windows;
using System.Windows.Controls;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// A tab item that exposes a bindable Highlighted flag, so styles and triggers can react to it.
    /// </summary>
    public class HighlightTabItem : TabItem
    {

        public bool Highlighted
        {
            get
            {
                // The property registered as "Highlighted" is reached through the
                // UserModifiedProperty field, so both names refer to the same value, which
                // defaults to false.
                return (bool)GetValue(UserModifiedProperty);
            }
            set
            {
                SetValue(UserModifiedProperty, value);
            }
        }

        // Create a dependancy property to enable observers to be aware of changes to it's value
        public static readonly DependencyProperty UserModifiedProperty =
            DependencyProperty.Register("Highlighted", typeof(bool), typeof(HighlightTabItem));
    }
}
