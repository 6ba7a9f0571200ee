/*
 * Hosts a locally installed diagnostics web page in an embedded browser and keeps it connected to
 * the current system session. On load, ConfigureUrl makes sure DiagnosticsManager has an installed
 * copy, downloading one if needed. LoadDiagnostics then navigates to it, and DiagnosticsLoaded
 * hands off to HandleConnection. HandleConnection sends a 'cpConnect' DOM event carrying host,
 * token and session details and starts the keep-alive timer. Each timer tick in CheckStatus reads
 * the page's auth state: it copies the page's user preferences back while the state is valid and
 * reconnects otherwise. Closing the form sends 'cpDisconnect', and user preferences persist in a
 * JSON file shared by all instances.
 */
using Quasario.Broker;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Reflection.MethodBase;

namespace Quasario.Designer.Diagnostics
{
    /// <summary>
    /// Derived forms supply only the route and title, and may override SetSize and Disconnect.
    /// </summary>
    public abstract class DiagnosticsForm : SizeManagedForm
    {
        private const int HEART_BEAT = 1000;

        /// <summary>
        /// Owns the installed page copy; its Url is the local index.html path, or null when none is
        /// installed.
        /// </summary>
        private readonly DiagnosticsManager m_manager = new DiagnosticsManager();
        private readonly WebBrowserControl m_browser;

        private static readonly IConfiguredLogger m_log
            = LogManager.GetLogger(GetCurrentMethod().DeclaringType);
        private readonly SafeTimer m_keepAliveTimer;

        /// <summary>
        /// Static, so saves from every open diagnostics form are serialized on the same file.
        /// </summary>
        private static readonly object m_prefsLock = new object();
        /// <summary>
        /// Lives in the same Diagnostics folder under roaming application data that
        /// DiagnosticsHelper uses for downloaded builds.
        /// </summary>
        private static readonly string m_userPrefsFilename = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Quasario\Diagnostics", "prefs.json");

        /// <summary>
        /// Host sent in the last 'cpConnect'; CheckConnection compares the page's reported host
        /// against it, and Disconnect clears it.
        /// </summary>
        private string m_host;
        private bool m_disposed;
        private System.ComponentModel.IContainer components;

        public abstract string TargetRoute { get; }
        public abstract string PageTitle { get; }

        /// <summary>
        /// Empty here, so a form that does not override it keeps the size set in
        /// InitializeComponent.
        /// </summary>
        public virtual void SetSize() {
            // See derived classes.
        }

        /// <summary>
        /// JSON text of the page's user preferences, refreshed on each healthy heartbeat and
        /// written to disk by SaveStoredUserPrefs.
        /// </summary>
        public string UserPrefs { get; set; }

        protected DiagnosticsForm()
        {
            // Created before any connection and started only once Connect has dispatched
            // 'cpConnect'.
            m_keepAliveTimer = new SafeTimer(CheckStatus, 500, HEART_BEAT);

            InitializeComponent();

            m_browser = new WebBrowserControl("diagnostics", WebBrowserContextMenu.Development)
            {
                Dock = DockStyle.Fill,
                Url = "about:blank"
            };
            // A reload request from the browser runs the same navigate-then-connect path as the
            // first load.
            m_browser.ReloadRequired += LoadDiagnostics;
            m_browser.ConsoleMessage += HandleConsoleMessage;
            Controls.Add(m_browser);
        }

        private void HandleConsoleMessage(ConsoleMessage message)
        {
            m_log.DebugFormat("DIAGNOSTICS-CONSOLE-MESSAGE: Line: {0} ({1}){2}",
                message.LineNumber, message.Level, message.Message);
        }

        /// <summary>
        /// Async void because it is an event handler; the 'cpDisconnect' dispatch is not awaited by
        /// the caller.
        /// </summary>
        private async void OnClosed(object sender, EventArgs args)
        {
            await Disconnect();
        }

        private async void OnLoad(object sender, EventArgs args)
        {
            Text = PageTitle;

            // Navigation happens only when a local index.html exists; otherwise the browser shows
            // a failure message instead.
            if (await ConfigureUrl()) {
                LoadDiagnostics();
            }
            else {
                m_browser.DisplayMessage($"{PageTitle} failed to load.  Check your Internet connection, and try again.", fontFamily: "Roboto, serif", color: "#90a4ae");
            }
        }

        private async Task<bool> ConfigureUrl()
        {
            // A non-empty Url means a copy is already installed, so nothing is downloaded and
            // Clean is not run.
            if (string.IsNullOrWhiteSpace(m_manager.Url)) {
                m_browser.DisplayMessage("Downloading...", fontFamily: "Roboto, serif", color: "#90a4ae");

                if (await m_manager.DownloadCurrentAsync()) {
                    // Removes older builds and zip files in the background after a successful
                    // download, so the form does not wait on file deletion.
                    _ = Task.Run(
                        () => {
                            m_manager.Clean();
                        });
                }
                else {
                    return false;
                }
            }

            // Checked again because a download that reports success still needs an index.html to
            // produce a Url.
            return !string.IsNullOrWhiteSpace(m_manager.Url);
        }

        protected void SaveStoredUserPrefs() {
            lock (m_prefsLock) {
                try {
                    // A null UserPrefs is written as an empty file, not skipped; FileMode.Create
                    // truncates any earlier contents.
                    byte[] prefsData = Encoding.UTF8.GetBytes(UserPrefs ?? "");
                    using (var file = new FileStream(m_userPrefsFilename, FileMode.Create, FileAccess.Write))
                    {
                        file.Write(prefsData, 0, prefsData.Length);
                    }
                }
                catch (Exception e) {
                    m_log.Debug($"DIAGNOSTICS: Exception while writing user prefs file.", e);
                }
            }
        }

        private string GetStoredUserPrefs() {
            try {
                string fileText = string.Empty;
                var fileInfo = new FileInfo(m_userPrefsFilename);
                if (fileInfo.Exists)
                {
                    using (FileStream fs = File.OpenRead(m_userPrefsFilename))
                    using (var sr = new StreamReader(fs))
                        fileText = sr.ReadToEnd();
                }
                // Returns "" for a missing, empty or unreadable file, so ConnectionInfo never
                // receives null from here.
                return string.IsNullOrEmpty(fileText) ? "" : fileText;
            }
            catch (Exception e) {
                m_log.Debug("DIAGNOSTICS: Exception while reading user prefs file", e);
                return "";
            }
        }

        /// <summary>
        /// Called after each page load and from the heartbeat when the page reports a stale or
        /// invalid session.
        /// </summary>
        private async Task HandleConnection()
        {
            if (CanConnect)
                await Connect();
            else
                m_browser.DisplayMessage($"{PageTitle} requires an Internet connection.  Connect to the Internet, and try again.", fontFamily: "Roboto, serif", color: "#90a4ae");
        }

        private async Task Connect()
        {
            try
            {
                // If the browser is showing some other URL, it reloads the diagnostics page, and
                // the load-complete handler calls back into this path.
                if (IsDisconnected)
                {
                    LoadDiagnostics();
                    return;
                }

                // Stored preferences are read fresh on every connect, so a save made by an earlier
                // form is picked up.
                var connectionInfo = new ConnectionInfo(TargetRoute, GetStoredUserPrefs());
                m_host = connectionInfo.Host;
                m_log.DebugFormat("DIAGNOSTICS-CONNECT: Executing JavaScript: {0}", connectionInfo.LogConnectJsScript);
                await m_browser.ExecuteJavaScript(connectionInfo.ConnectJsScript);

                // The heartbeat starts only after the connect script has run without throwing.
                m_keepAliveTimer.Start();
            }
            catch (Exception e)
            {
                // On any failure it waits 500 ms and calls itself again, so connecting is retried
                // until one attempt succeeds.
                m_log.Warn($"DIAGNOSTICS-CONNECT: Unexpected exception while connecting: {e}");
                await Task.Delay(500);
                await Connect();
            }
        }

        public virtual async Task Disconnect()
        {
            if (IsDisconnected)
                return;

            m_host = null;
            // A browser left on another page counts as disconnected, so no event is sent to it.
            m_log.Debug($"DIAGNOSTICS-DISCONNECT: Current URL: {m_browser.Url}, Executing JavaScript: document.body.dispatchEvent(new CustomEvent('cpDisconnect'))");
            await m_browser.ExecuteJavaScript("document.body.dispatchEvent(new CustomEvent('cpDisconnect'))");
            m_keepAliveTimer.Stop();
        }

        /// <summary>
        /// The heartbeat stops when the system goes offline, runs on a virtual controller, or has
        /// no installed page.
        /// </summary>
        private bool CanConnect =>
            C4System.Instance.Connected
            && !C4System.Instance.Controller.isVirtual()
            && !string.IsNullOrWhiteSpace(m_manager.Url);

        /// <summary>
        /// Snapshot of broker and system session values taken at construction, rendered as the
        /// 'cpConnect' event script.
        /// </summary>
        private class ConnectionInfo
        {
            public ConnectionInfo(string route, string userPrefs)
            {
                UserPrefs = userPrefs;
                Route = route;

                // Host and token stay null without a broker instance; Escape turns null into an
                // empty JavaScript string.
                var instance = Broker.Broker.Instance;
                if (instance != null)
                {
                    Host = instance.LastLocation;
                    if (instance.BrokerResponse != null)
                    {
                        // Jwt is the broker response's "token" field as text, or null when that
                        // field is absent.
                        instance.BrokerResponse.TryGetValue("token", out JToken tokenObject);
                        Jwt = tokenObject?.ToString();
                    }
                }

                var system = C4System.Instance;
                if (system != null) {
                    IsRemote = system.IsRemoteController;
                    UserHash = system.DealerAccountInfo.UserHash ?? string.Empty;
                    DealerHash = system.DealerAccountInfo.DealerHash ?? string.Empty;
                    AppSessionID = system.ApplicationSession ?? string.Empty;
                    ControllerSessionID = system.Controller.ControllerSessionID ?? string.Empty;
                    OSVersion = system.ControllerVersion.ShortVersion;
                    IsEmployee = !string.IsNullOrEmpty(system.DealerAccountInfo.Employee) &&
                                 system.DealerAccountInfo.Employee.Equals("true", StringComparison.OrdinalIgnoreCase);
                }

                // Always false here, so the event's develop flag is always false.
                IsDevelop = false;
            }

            public string UserPrefs { get; }

            public string Host { get; }

            public string Jwt { get; }

            public string Route { get; }

            public string ConnectJsScript => CreateConnectionJs();

            /// <summary>
            /// Same script with the token replaced by "&lt;redacted&gt;", used only for the debug
            /// log.
            /// </summary>
            public string LogConnectJsScript => CreateConnectionJs(false);

            private string UserHash { get; }

            private string DealerHash { get; }

            private string AppSessionID { get; }

            private string ControllerSessionID { get; }

            private string OSVersion { get; }

            private bool IsEmployee { get; }

            private bool IsRemote { get; }

            private bool IsDevelop { get; }

            /// <summary>
            /// Backslashes are doubled first so the escapes added next are not doubled again;
            /// quotes and line breaks are escaped because every value sits in a single-quoted
            /// literal. Example: a'b\c becomes a\'b\\c.
            /// </summary>
            private static string Escape(string value) =>
                value?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");

            /// <summary>
            /// Booleans are lowercased because C# prints True/False, which are not JavaScript
            /// literals.
            /// </summary>
            private string CreateConnectionJs(bool includeJwt = true) => $@"document.body.dispatchEvent(new CustomEvent('cpConnect', {{
    detail: {{
        host: '{Escape(Host)}',
        jwt: '{(includeJwt ? Escape(Jwt) : "<redacted>")}',
        route: '{Escape(Route)}',
        userhash: '{Escape(UserHash)}',
        dealerhash: '{Escape(DealerHash)}',
        osversion: '{Escape(OSVersion)}',
        employee: {IsEmployee.ToString().ToLowerInvariant()},
        remote: {IsRemote.ToString().ToLowerInvariant()},
        develop: {IsDevelop.ToString().ToLowerInvariant()},
        app_session_id: '{Escape(AppSessionID)}',
        controller_session_id: '{Escape(ControllerSessionID)}',
        userPrefs: '{Escape(UserPrefs)}'
    }}
}}))";
        }
        
        /// <summary>
        /// True only when the browser has a URL that differs from the installed page, compared
        /// case-insensitively; a null browser URL counts as connected.
        /// </summary>
        private bool IsDisconnected => m_browser?.Url != null && !m_browser.Url.Equals(m_manager.Url, StringComparison.OrdinalIgnoreCase);

        private void LoadDiagnostics()
        {
            // The handler subscribes for each navigation and removes itself in DiagnosticsLoaded,
            // so repeated reloads do not stack handlers.
            m_browser.UrlLoadComplete += DiagnosticsLoaded;
            m_browser.Url = m_manager.Url;
        }

        private async void DiagnosticsLoaded(string url)
        {
            // Removed before connecting so later navigations inside the page do not trigger
            // another connect.
            m_browser.UrlLoadComplete -= DiagnosticsLoaded;
            await HandleConnection();
        }

        /// <summary>
        /// Async void timer callback, so every failure is caught and logged here.
        /// </summary>
        private async void CheckStatus()
        {
            if (!CanConnect) {
                m_keepAliveTimer.Stop();
                return;
            }

            try
            {
                // A healthy page only has its preferences pulled back; an invalid token or changed
                // host leads to a full reconnect.
                if (await CheckConnection())
                    await UpdateUserPreferences();
                else
                    await HandleConnection();
            }
            catch (Exception e) {
                m_log.Error("DIAGNOSTICS-HEARTBEAT: Error", e);
            }
        }

        private async Task UpdateUserPreferences()
        {
            try
            {
                // Reads the page's current preferences as JSON text; failures keep the previous
                // value.
                UserPrefs = await m_browser.ExecuteJavaScript<string>($"JSON.stringify(getState().ui.userPrefs)");
            }
            catch (Exception e) {
                m_log.Debug("DIAGNOSTICS-HEARTBEAT: Error getting User Prefs", e);
            }
        }

        private async Task<bool> CheckConnection()
        {
            var isConnected = await m_browser.ExecuteJavaScript<bool>("getState().authState.jwtIsValid");
            var host = await m_browser.ExecuteJavaScript<string>($"getState().authState.host");
            // Requires both a valid token in the page and the same host that Connect sent.
            return isConnected && m_host.Equals(host);
        }

        protected virtual void DisposeForm(bool disposing)
        {
            // Guarded so repeated Dispose calls unhook and dispose only once.
            if (m_disposed)
                return;

            if (disposing)
            {
                if (m_browser != null) {
                    m_browser.ReloadRequired -= LoadDiagnostics;
                    m_browser.ConsoleMessage -= HandleConsoleMessage;
                    m_browser.Dispose();
                }
                m_keepAliveTimer?.Dispose();
                Closed -= OnClosed;
            }

            m_disposed = true;
        }

        /// <summary>
        /// Releases the browser, timer and event hooks first, then the designer components, then
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DisposeForm(disposing);
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default 784x601 client size and wires the Load and Closed handlers that start
        /// and end the connection.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsForm));
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 601);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "DiagnosticsForm";
            ResumeLayout(false);
            Load += OnLoad;
            Closed += OnClosed;
        }
    }
}
