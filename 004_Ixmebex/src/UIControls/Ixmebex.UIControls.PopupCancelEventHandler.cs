using System;
using System.Windows;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// The PopupCancelEventHandler is the delegate for all Popup Cancel event handlers.
    /// </summary>
    /// <param name="sender">Object sending the event</param>
    /// <param name="e">PopupCancelEventArgs contains Cancel Action</param>
    public delegate void PopupCancelEventHandler(object sender, PopupCancelEventArgs e);
}
