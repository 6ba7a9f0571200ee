using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using LibDetectiveSuite;

namespace DetectiveSuite
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Singleton mutex handle
        /// </summary>
        private Mutex appMutex = null;

        /// <summary>
        /// Event handler for application startup
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Check if another instance is currently running on the same machine.  This app is a singleton

            bool createdNew = false;
            // The named mutex is held in a field for the life of the app; if it were not kept
            // referenced, it could be collected and a second instance would then be let in.
            appMutex = new Mutex(true, "DetectiveSuite", out createdNew);

            // When createdNew is false, another process already owns the name, so this instance
            // shuts down before any window or handler is set up.
            if (createdNew == false)
            {
                // Not a new app instance, display an error and exit gracefully
                ShowMessageBoxError("Another instance of DetectiveSuite is already running.", "Error");
                // Shutdown only queues the exit, which is why the return is needed to skip the
                // rest of startup.
                App.Current.Shutdown(-1);
                return;
            }

            // Register an event handler for unhandled exceptions.   This stops the application from just
            // halting if an exception is thrown.  We log the exception (in the handler) and show the users
            // something intelligent happened

            App.Current.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);

            // If the command line arguments contain a director IP address then use that to set the IP
            // address of the director we would like to connect to automatically

            if (e.Args.Length > 0)
            {
                try
                {
                    // The parse result is discarded; the call only checks the format, and the raw
                    // argument string is what gets stored.
                    IPAddress.Parse(e.Args[0]);
                    ApplicationManager.Instance.DirectorIP = e.Args[0];
                }
                catch (Exception ex)
                {
                    // Unable to parse the IP address in the command line arguments; log the exception
                    // and then tell the user the bad news (also log that to make sure people have both
                    // the exception and the message displayed to the user)

                    Logger.Instance.LogException(ex);
                    ShowMessageBoxException("Unable to parse command line argument", "Invalid Argument", ex);
                    // No return follows, but nothing runs after this point in the method anyway.
                    App.Current.Shutdown(-1);
                }
            }
        }

        /// <summary>
        /// Handler for unhandled exceptions within the application
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Logger.Instance.LogException(e.Exception);
            ShowMessageBoxException("An unhandled error occurred and the application needs to close", "Exception", e.Exception);
            // Marking the exception handled stops WPF's default crash, and the app then exits in
            // order with code -1.
            e.Handled = true;
            App.Current.Shutdown(-1);
        }

        /// <summary>
        /// Helper function to display a MessageBox with a message and an exception text
        /// </summary>
        /// <param name="Message">message text to display</param>
        /// <param name="Caption">caption of the MessageBox</param>
        /// <param name="e">Exception to display</param>
        private void ShowMessageBoxException(string Message, string Caption, Exception e)
        {
            // When there is no inner exception, the last part is blank, so the message ends with
            // two empty lines.
            string msg = string.Format("{0}\n\n{1}\n\n{2}", Message, e.Message, e.InnerException == null ? "" : e.InnerException.Message);
            ShowMessageBoxError(msg, Caption);
        }

        /// <summary>
        /// Helper function to display a MessageBox with a message
        /// </summary>
        /// <param name="Message">message text of the MessageBox</param>
        /// <param name="Caption">caption of the MessageBox</param>
        private void ShowMessageBoxError(string Message, string Caption)
        {
            MessageBox.Show(Message, Caption, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
        }
    }
}
