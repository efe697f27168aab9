using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// The PopupClosedEventHandler is the delegate for all Popup Closed event handlers.
    /// </summary>
    /// <param name="sender">Object sending the event</param>
    /// <param name="e">PopupClosedEventArgs contains User's choice</param>
    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);
}
