namespace Ixmebex.Utility.Helpers
{
    #region << Usings / Imports >>

    using Ixmebex.Helpers;
    using System;
    using System.Diagnostics;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;

    #endregion << Usings / Imports >>

    /// <summary>
    /// Sends unhandled exceptions from the Windows Forms UI thread and from other threads to one
    /// routine that logs the error and asks the user what to do.
    /// </summary>
    public class GlobalExceptionHandler
    {
        /// <summary>
        /// These are the default handlers. AddHandlers can swap them out, and RemoveHandlers then
        /// detaches whichever handlers are current.
        /// </summary>
        private static ThreadExceptionEventHandler _uiHandler =
          new ThreadExceptionEventHandler(ThreadExceptionHandler);

        private static UnhandledExceptionEventHandler _nonUiHandler =
          new UnhandledExceptionEventHandler(UnhandledExceptionHandler);

        public static bool AddHandlers(
            ThreadExceptionEventHandler uiExceptionHandler = null,
            UnhandledExceptionEventHandler nonUiExceptionEventHandler = null)
        {
            bool addedSuccessfully = false;

            // A null argument keeps the current handler rather than clearing it.
            if (uiExceptionHandler != null)
            {
                _uiHandler = uiExceptionHandler;
            }

            if (nonUiExceptionEventHandler != null)
            {
                _nonUiHandler = nonUiExceptionEventHandler;
            }

            try
            {
                // Calling this more than once attaches the same handler again, so each exception
                // is handled once for every time it was attached.
                Application.ThreadException += _uiHandler;
                AppDomain.CurrentDomain.UnhandledException += _nonUiHandler;
                addedSuccessfully = true;
            }
            catch (Exception ex)
            {
                // This citical exception is not going to be as a result of a
                // unhandled exception but a UI / AppDomain issue occurred,
                // so don't attempt to call the exception handler, just log it.
                WindowsEvent.Log(ex, "Failed to add unhandled UI and non-UI exception handlers.");
            }
            return (addedSuccessfully);
        }

        /// <summary>
        /// Removes the handlers.
        /// </summary>
        /// <returns></returns>
        public static bool RemoveHandlers()
        {
            bool removedSuccessfully = false;

            try
            {
                Application.ThreadException -= _uiHandler;
                AppDomain.CurrentDomain.UnhandledException -= _nonUiHandler;
                // This subscribes a new empty handler each time it is called. It is never removed.
                AppDomain.CurrentDomain.FirstChanceException += (sender, eventArgs) => { return; };
                removedSuccessfully = true;
            }
            catch (Exception ex)
            {
                // This citical exception is not going to be as a result oF a
                // unhandled exception buta UI / AppDomain issue occurred,
                // so don't attempt to call the exception handler, just log it.
                WindowsEvent.Log(ex, "Failed to remove UI and non-UI exception handlers.");
            }
            return (removedSuccessfully);
        }
        
        /// <summary>
        /// Threads the exception handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ThreadExceptionEventArgs"/> instance containing the event data.</param>
        private static void ThreadExceptionHandler(
            object sender,
            ThreadExceptionEventArgs e)
        {
            // Handle exception via our custom method.
            HandleException(e.Exception);
        }

        /// <summary>
        /// Unhandleds the exception handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UnhandledExceptionEventArgs"/> instance containing the event data.</param>
        private static void UnhandledExceptionHandler(
            object sender,
            UnhandledExceptionEventArgs e)
        {
            // Handle exception via our custom method.
            HandleException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Handles the exception.
        /// </summary>
        /// <param name="e">The e.</param>
        private static void HandleException(Exception e)
        {
            // Log exception.
            WindowsEvent.Log(e, "Unhandled Exception", 99999);
            
            // Give a message that can decide if user wants to keep going or die.
            if (MessageBox.Show(
                  "An Unhandled Exception has occurred.  Please report this to Ixmebex Customer Support.  Would you like to attempt to continue?",
                  "Unhandled Exception",
                  MessageBoxButtons.YesNo) == DialogResult.No)
            {
                // The handlers are detached before the kill so that no handler runs again while
                // the process is shutting down. Kill ends the process at once, without normal
                // shutdown or finally blocks.
                RemoveHandlers();
                Process.GetCurrentProcess().Kill();
            }
        }
    }
}
