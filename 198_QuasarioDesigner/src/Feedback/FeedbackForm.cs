/*
 * Hosts a web feedback board in an embedded browser for the signed-in account user. The
 * constructor fills in a default web service, browser control and logger wherever an argument is
 * null. On Load, a background task fetches the current user and encodes it, and a continuation
 * points the browser at the board URL or shows an error message. Subclasses only supply BoardName,
 * which picks the board fragment and labels log lines. Browser console output goes to the debug
 * log until Dispose unhooks it.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using static System.Environment;
using static System.Convert;
using static System.Windows.Forms.Application;

namespace Quasario.Designer.Feedback
{
    public abstract partial class FeedbackForm : SizeManagedForm
    {

        #region Constructor
        protected FeedbackForm(IC4WebServices webServices, IWebBrowserControl browserControl, IConfiguredLogger log)
        {
            // _log is static, so a logger passed here replaces the one used by every FeedbackForm
            // instance; null keeps the current logger.
            if (log != null) _log = log;
            _webServices = webServices ?? C4System.Instance.DealerAccountServices;

            InitializeComponent();

            // A null argument gets a new browser docked to fill the form.
            _browserControl = browserControl ?? new WebBrowserControl("feedback : data") { Dock = System.Windows.Forms.DockStyle.Fill };
            _browserControl.ConsoleMessage += HandleConsoleMessage;

            var control = _browserControl as System.Windows.Forms.Control;
            // An injected browser that is not a WinForms Control is still driven through the
            // interface but is not added to this form.
            if (control != null) Controls.Add(control);
        }

        #endregion

        protected void FeedbackForm_Load(object sender, EventArgs e)
        {
            _browserControl.DisplaySpinner("#03a9f4");

            // The user lookup runs off the UI thread; a missing user or any exception is logged
            // and yields null, which the continuation turns into the error message.
            Task.Run(() =>
            {
                try
                {
                    var user = _webServices.GetCurrentAccountUser();
                    if (user == null)
                    {
                        if (_webServices.LastError != null)
                        {
                            _log.ErrorFormat("Cloud services call to get user information failed:{0}Code: '{1}', SubCode: '{2}'{0}Message: '{3}'{0}Details: '{4}'",
                                NewLine, _webServices.LastError.Code, _webServices.LastError.SubCode, _webServices.LastError.Message, _webServices.LastError.Details);
                        }
                        else
                        {
                            _log.Error("Cloud services call to get user information failed for unknown reason");
                        }
                        return null;
                    }

                    // The fields are inserted as they are, e.g. ID 7 with names A and B gives
                    // {"id":"7","name":"A B","email":...}, whose UTF-8 bytes are then
                    // base64-encoded.
                    return ToBase64String(Encoding.UTF8.GetBytes(String.Format("{{\"id\":\"{0}\",\"name\":\"{1} {2}\",\"email\":\"{3}\"}}", user.ID, user.Firstname, user.Lastname, user.Email)));
                }
                catch (Exception ex)
                {
                    _log.ErrorFormat("Unexpected exception loading feedback board '{0}': {1}", BoardName, ex);
                    return null;
                }
            }).ContinueWith((task) =>
            {
                var userDataParam = task.Result;
                if (!String.IsNullOrWhiteSpace(userDataParam))
                {
                    // The resulting URL is FEEDBACK_URL, then ?u= and the base64 text, then #/ and
                    // the board name, e.g. #/composer.
                    _browserControl.Url = FEEDBACK_URL + "?u=" + userDataParam + "#/" + BoardName;
                }
                else
                {
                    _log.ErrorFormat("No user data found while loading feedback board '{0}'", BoardName);
                    _browserControl.DisplayMessage(ERROR_MESSAGE, "Roboto, serif", "#90a4ae");
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the console handler, then disposes the browser if it implements IDisposable,
            // whatever the disposing flag.
            _browserControl.ConsoleMessage -= HandleConsoleMessage;
            (_browserControl as IDisposable)?.Dispose();
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }


        private void HandleConsoleMessage(ConsoleMessage message)
        {
            _log.DebugFormat("FEEDBACK-CONSOLE-MESSAGE: Line: {0} ({1}){2}",
                message.LineNumber, message.Level, message.Message);
        }

        private readonly IC4WebServices _webServices;
        private readonly IWebBrowserControl _browserControl;

        private static IConfiguredLogger _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected abstract string BoardName { get; }

        public const string FEEDBACK_URL = "http://widgets.example/develop/feedback/";

        public const string ERROR_MESSAGE = "Something went wrong, please try again.";
    }
}
