using System.ComponentModel;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// Arguments of PopupCancelEventHandler: set Cancel to keep the popup open.
    /// </summary>
    public class PopupCancelEventArgs : CancelEventArgs
    {
    }
}
