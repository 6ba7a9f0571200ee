/*
 * Hosts DotNetBrowser Chromium views in WinForms and lets all their cached browser data be torn
 * down at once. Create looks up or makes a shared BrowserContext per cache identifier, applies
 * process-wide Chromium switches, and records each view in a static list. ClearCache disposes
 * every recorded view, then disposes each context and deletes its temp data directory. Dispose
 * takes a view out of that list and returns its remote debugging port to the shared pool for the
 * next Create.
 */
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Sencha;
using Quasario.Designer.Interfaces;
using DotNetBrowser;
using DotNetBrowser.Events;
using DotNetBrowser.WinForms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    public class C4WinFormsBrowserView : WinFormsBrowserView
    {
        /// <summary>
        /// Null when debug logging is off or the shared port pool was empty at creation.
        /// </summary>
        protected String DebugPort;
        protected String CacheIdentifier;
        private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// One context per cache identifier, each with its own random directory under the temp
        /// folder, so views created with the same identifier share cookies and cache.
        /// </summary>
        private static readonly ConcurrentDictionary<String, BrowserContext> _cacheLocations = new ConcurrentDictionary<string, BrowserContext >();
        /// <summary>
        /// Every live view, so ClearCache can dispose them; each view removes itself in Dispose.
        /// </summary>
        private static readonly List<C4WinFormsBrowserView> _controlsCreated = new List<C4WinFormsBrowserView> ();
        private static readonly Func<String> _createContextPath = () =>
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        };

        public class C4LoadHandler : DefaultLoadHandler
        {
            public override bool OnCertificateError (CertificateErrorParams errorParams)
            {
             return true;      // cancel loading on certificate errors in DotNetBrowse
            }

        }

        public class RightClickContextMenuHandler : ContextMenuHandler
        {
            private readonly static IConfiguredLogger log = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);

            private readonly System.Windows.Forms.Control _view;

            public RightClickContextMenuHandler (System.Windows.Forms.Control view)
            {
                _view = view;
            }

            // Handles showing a simple menu to the user.
            public void ShowContextMenu (ContextMenuParams parameters)
            {
                ContextMenu popupMenu = new ContextMenu ();
                Browser browser = parameters.Browser;

                // Refresh is always offered; the debugging item appears only when debug logging is
                // on, Chrome is reported installed and the browser returned a non-empty debugging
                // URL.
                popupMenu.MenuItems.Add (new MenuItem ("Refresh", delegate { browser.Reload (); } ));

                if (log.IsDebugEnabled && C4System.Instance.ChromeInstalled) {

                    string remotedebuglink = browser.GetRemoteDebuggingURL ();

                    if (!String.IsNullOrEmpty (remotedebuglink)) {
                        string msg = "The following link is the Url that you may use with Google Chrome browser to remote debug this web instance." +
                                     "\r\rIf Google Chrome is your default browser, press or select ‘Yes’ to launch the Remote Debug link." +
                                     "\r\rOr\r\rSelect the link below to copy and paste in your Google Chrome browser address field." +
                                     "\r\r" + remotedebuglink;

                        popupMenu.MenuItems.Add (new MenuItem ("Remote Debugging", delegate {
                            if (C4System.Instance.ShowMessageBox (msg, "Remote Debugging Url", MessageBoxButtons.YesNo,  MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {

                                // Opens Chrome directly on the debugging URL only when the user
                                // answers Yes.
                                Process.Start ("chrome.exe", remotedebuglink);
                            }
                        }));
                    }
                }

                // We must get the mouse point to display it next to the cursor.
                System.Drawing.Point point = parameters.Location;

                // We must also run the popup menu within the view's UI thread.
                _view.Invoke (new Action (() => {
                    popupMenu.Show (_view, point);
                }));
            }
        }

        private C4WinFormsBrowserView (Browser browser) : base (browser)
        {
            // Only the first view registers ClearCache, so later views never overwrite a handler
            // that is already set.
            if (C4System.Instance.FileManager != null && C4System.Instance.FileManager.ClearBrowserCache == null) {
                C4System.Instance.FileManager.ClearBrowserCache = ClearCache;
            }
        }


        public static C4WinFormsBrowserView Create(String cacheIdentifier)
        {
            // A repeated identifier reuses the existing context; a new one gets a freshly
            // generated temp path.
            var cacheLocation = _cacheLocations.GetOrAdd (cacheIdentifier, _ => new BrowserContext (new BrowserContextParams (_createContextPath ())));

            // Runs on every Create, so the Chromium switches are reset each time and a debug port
            // is taken from the pool per view.
            var debugPort = SetupPreferences ();

            var browser = DotNetBrowser.BrowserFactory.Create (cacheLocation, BrowserType.LIGHTWEIGHT);
            browser.LoadHandler = new C4LoadHandler ();
            browser.ConsoleMessageEvent += HandleMessage;

            var result = new C4WinFormsBrowserView (browser) { InitialFocusOwner = false, DebugPort = debugPort, CacheIdentifier = cacheIdentifier };     // start with an "disable" to stop just focus being assigned (so stopping tag focus control via tab key)

            // The menu handler needs the finished view so it can show the popup on this control's
            // UI thread.
            browser.ContextMenuHandler = new RightClickContextMenuHandler (result);

            _controlsCreated.Add (result);
            return result;
        }

        private static void HandleMessage (object sender, ConsoleEventArgs args)
        {
            _log.DebugFormat ("{0} {1}:{2} {3}", args.Level.ToString (), args.Source, args.LineNumber, args.Message);
        }

        public static void ClearCache()
        {
            try
            {
                // Iterates over a copy because each Dispose removes the view from
                // _controlsCreated, which would break enumeration of the live list.
                foreach(var c in _controlsCreated.ToArray())
                {
                    c.Dispose();
                }

                foreach (var location in _cacheLocations.Values)
                {
                    // The context is disposed before its data directory is deleted; deletion is
                    // retried because the files can still be held briefly.
                    location.Dispose();
                    DeleteWithRetryAsync(location.DataDir, 3, 250);
                }

                // After clearing, the next Create with a known identifier builds a new context in
                // a new random directory; if anything above throws, this step is skipped and only
                // a warning is logged.
                _cacheLocations.Clear();
            }
            catch(Exception ex)
            {
                _log.Warn($"Unable to clear DotnetBrowserCache files: {ex}");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed && !disposing) return;
            Browser.LoadURL("about:blank");

            _controlsCreated.Remove(this);
            Browser.ConsoleMessageEvent -= HandleMessage;

            // Returns the port to the pool and sorts it, so the next SetupPreferences call takes
            // the lowest entry by string order, e.g. pool {"9223"} plus "9222" becomes
            // {"9222","9223"}.
            if (!String.IsNullOrWhiteSpace(DebugPort))
            {
                Client.Utilities.RemoteDebuggingPorts.Add(DebugPort);
                Client.Utilities.RemoteDebuggingPorts.Sort();
            }

            base.Dispose (disposing);
            // Disposes the browser only when base.Dispose has not already done so.
            if (!Browser.IsDisposed())
            {
                Browser.Dispose(disposing);
            }
        }

        private static string SetupPreferences ()
        {
            string debugPort = null;

            if (_log.IsDebugEnabled) {
                // FirstOrDefault gives null on an empty pool; then no debugging switch is added
                // and the view keeps a null DebugPort.
                debugPort = Client.Utilities.RemoteDebuggingPorts.FirstOrDefault ();
                Client.Utilities.RemoteDebuggingPorts.Remove (debugPort);
            }

            // These rendering switches are always applied; only the debugging port is conditional.
            var switches = new List<String> { "--disable-gpu", "--disable=gpu-compositing", "--enable-begin-frame-scheduling", "--software-rendering-fps=60" };

            if (!String.IsNullOrWhiteSpace (debugPort)) {
                switches.Add ("--remote-debugging-port=" + debugPort);
            }

            BrowserPreferences.SetChromiumSwitches (switches.ToArray ());

            return debugPort;
        }

        private static void DeleteWithRetryAsync(string directoryPath, int retryAttempts=3, int delayMs=250)
        {
            var attempt = 1;
            // Stops as soon as the directory is gone or one delete succeeds; each failure logs,
            // waits delayMs and retries, so with the defaults it makes at most 3 attempts, about
            // 750 ms of sleeping, before giving up.
            while (attempt <= retryAttempts)
            {
                if (!Directory.Exists(directoryPath))
                    break;
                try
                {
                    Directory.Delete(directoryPath, true);
                }
                catch (Exception)
                {
                    _log.Warn($"Failed to clean up DotNetBrowser data directory: '{directoryPath}'(attempt {attempt})");
                    attempt++;
                    Thread.Sleep(delayMs);
                    continue;
                }
                break;
            }
        }

        
     }
}
