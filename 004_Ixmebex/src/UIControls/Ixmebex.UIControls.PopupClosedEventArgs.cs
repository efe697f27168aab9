using System;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// Arguments of PopupClosedEventHandler: the user's choice when the popup closed.
    /// </summary>
    public class PopupClosedEventArgs : EventArgs
    {
        public PopupClosedEventArgs(bool? result)
        {
            Result = result;
        }

        public bool? Result { get; private set; }
    }
}
