/*
 * Hosts a DotNetBrowser Chromium browser in a WinForms user control and keeps its own back/forward
 * list of addresses. The browser is created asynchronously from the constructor, so each member
 * that checks _browser does nothing until creation finishes; if no browser is produced, a message
 * label is shown instead. Setting Url records the address in history, writes a JWT cookie when a
 * token is present, and starts navigation, while Previous and Next move through history by
 * re-running that setter and then restoring the list. A crashed render process hides the control
 * and marks a reload, and a disposed browser is rebuilt on the UI thread and sent back to the last
 * address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using DotNetBrowser.Browser;
using DotNetBrowser.Browser.Events;
using DotNetBrowser.Browser.Handlers;
using DotNetBrowser.Cookies;
using DotNetBrowser.Handlers;
using DotNetBrowser.Js;
using DotNetBrowser.Navigation.Events;
using DotNetBrowser.WinForms;

namespace Quasario.Designer.Controls
{
    public class WebBrowserControl : UserControl, IWebBrowserControl
    {
        #region private members

        /// <summary>
        /// Signature used with BeginInvoke so SetCursor can re-post itself to the UI thread with
        /// its cursor argument.
        /// </summary>
        private delegate void SetCursorHandler(Cursor c);

        protected static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Reads the embedded spinner page once, on first use of Value; when the resource cannot be
        /// read, the error is logged and Value stays null from then on, because Lazy caches the
        /// returned null.
        /// </summary>
        private static readonly Lazy<string> _spinnerHtml = new Lazy<string>(() =>
        {
            try
            {
                var type = typeof(WebBrowserControl);
                using var stream = type.Assembly.GetManifestResourceStream($"{type.Namespace}.Resources.Web.spinner.html");
                using var reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Error loading spinner HTML: {0}", ex);
                return null;
            }
        });
        /// <summary>
        /// Index into history of the entry now shown; 0 is the newest entry, and Add resets it to
        /// 0.
        /// </summary>
        private int currentPosition;
        private Uri _url;
        private IBrowser _browser;
        private string _storageLocation;
        private WebBrowserContextMenu _browserContextMenu;
        private Image _popUpImage;
        /// <summary>
        /// Set when the render process ends with a non-zero exit code; cleared after a load started
        /// by the Url setter completes, or after IsReadyToExecuteJavaScript reloads the page.
        /// </summary>
        private bool _reloadRequired;
        /// <summary>
        /// Pairs of a script whose result is the JavaScript object to extend, and the property name
        /// and value to set on it; the InjectJsHandler replays them, and nothing here removes
        /// entries.
        /// </summary>
        private readonly List<(string, KeyValuePair<string, object>)> _propertyInjections;

        #endregion

        public WebBrowserControl()
        {
            _propertyInjections = new();
            InitializeComponent();

            // Subscribes to the singleton broker; Dispose removes this handler, otherwise the
            // broker would keep a reference to the control and keep calling it.
            Quasario.Broker.Broker.Instance.BrokerTimerExpired += Instance_BrokerTimerExpired;
        }

        /// <summary>
        /// Replaces every occurrence of the old token in the current address and assigns the result
        /// back, which navigates again, adds a history entry and sets the cookie with the new
        /// token; with no address the setter receives null and returns.
        /// </summary>
        private void Instance_BrokerTimerExpired(string oldtoken, string newtoken)
        {
            this.Token = newtoken;
            this.Url = this.Url?.Replace(oldtoken, newtoken);
        }

        public WebBrowserControl(string storageLocation, WebBrowserContextMenu contextMenu, Image popUpImage = null): this()
        {
            // InitializeBrowser is not awaited, so the constructor returns before the browser
            // exists.
            InitializeBrowser(storageLocation, contextMenu, popUpImage);
        }
        public WebBrowserControl(string storagelocation) : this()
        {
            // Defaults to the Refresh and Remote Debugging menu entries, with no pop-up image.
            InitializeBrowser(storagelocation, WebBrowserContextMenu.Refresh | WebBrowserContextMenu.RemoteDebugging, null);
        }
        
       #region public functions

        [Browsable(false)]
        public string Current
        {
            // Null before anything has been loaded; otherwise the entry at currentPosition.
            get { return history.Length == 0 ? null : history[currentPosition]; }
        }

        /// <summary>
        /// When true, the context-menu handler answers Close at once and builds no menu.
        /// </summary>
        public bool NoShowContextMenu { get; set; }

        [Browsable(false)]
        public bool IsAtHead
        {
            // An empty history counts as being at the head, so Add keeps the whole (empty) list.
            get { return history.Length == 0 ? true : currentPosition == 0; }
        }

        [Browsable(false)]
        public bool IsAtTail
        {
            // The tail is the oldest entry, the highest index; Previous stops there.
            get { return history.Length == 0 ? true : currentPosition == history.Length - 1; }
        }

        [Browsable(false)]
        public int Length
        {
            get { return history.Length; }
        }

        public string Url
        {
            get { return _url?.OriginalString; }
            set
            {
                // Ignored while there is no live browser and for null or empty values; nothing is
                // added to history in those cases.
                if (_browser == null || _browser.IsDisposed || string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Throws UriFormatException for a string that is not an absolute URI, before
                // history or navigation are touched.
                _url = new Uri(value);

                // Recorded in history before navigation, so the entry exists even if the load
                // later fails.
                Add(value);

                if (Token != null)
                {
                    // The token is stored as a cookie named JWT in the default profile; it is
                    // Secure only when the address uses https, and HttpOnly is off, so page script
                    // can read it.
                    Cookie.Builder builder = new Cookie.Builder(".quasario.com")
                    {
                        Name = "JWT",
                        Value = Token,
                        Path = "/",
                        Secure = _url.Scheme == Uri.UriSchemeHttps,
                        HttpOnly = false
                    };

                    _browser.Engine.Profiles.Default.CookieStore.SetCookie(builder.Build());
                }

                try
                {
                    // The continuation runs whether or not the load succeeded; it reports the
                    // requested string rather than the browser's final address, and after a render
                    // crash it clears the flag and shows the control again.
                    _browser.Navigation.LoadUrl(_url.OriginalString ?? "").ContinueWith((task) =>
                    {
                        UrlLoadComplete?.Invoke(value);

                        if (!_reloadRequired)
                            return;
                        _reloadRequired = false;
                        UpdateVisibility(true);
                    });
                }
                catch (InvalidOperationException ex)
                {
                    // Only an InvalidOperationException thrown while starting the load is caught;
                    // it is logged and shown in a message box.
                    _log.Error(ex);
                    C4System.Instance.ShowMessageBox(ex.Message, "Error showing file", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
        }

        public string Token { get; set; }

        /// <summary>
        /// Raised after BrowserDisposed has rebuilt the browser and navigated again.
        /// </summary>
        public event Action ReloadRequired;
        /// <summary>
        /// Raised from task continuations, so handlers may run off the UI thread.
        /// </summary>
        public event Action<string> UrlLoadComplete;
        public event Action<ConsoleMessage> ConsoleMessage;
        private void HandleConsoleMessage(object sender, ConsoleMessageReceivedEventArgs args)
        {
            // Skips building the copy when nobody is listening.
            if (ConsoleMessage == null)
                return;

            // Copies the browser's message into the application's ConsoleMessage type, turning the
            // level into its name.
            var message = new ConsoleMessage
            {
                Message = args.Message,
                Level = args.Level.ToString(),
                LineNumber = args.LineNumber,
                Source = args.Source,
            };

            ConsoleMessage(message);
        }

        #region private functions

        private async Task InitializeBrowser(string storageLocation, WebBrowserContextMenu contextMenu, Image popUpImage)
        {
            // The arguments are stored first so that BrowserDisposed can rebuild with the same
            // settings.
            _storageLocation = storageLocation;
            _browserContextMenu = contextMenu;
            _popUpImage = popUpImage;

            _log.Debug("Creating new Browser");

            // FindForm is passed as a method, not as its result.
            _browser = await BrowserFactory.CreateBrowser(FindForm, _popUpImage);

            if (_browser != null)
            {
                #region Events
                _browser.Navigation.LoadStarted += BrowserLoadStarted;
                _browser.Navigation.LoadFinished += BrowserLoadFinished;
                _browser.Disposed += BrowserDisposed;
                _browser.RenderProcessTerminated += HandleRenderProcessTermination;
                _browser.ConsoleMessageReceived += HandleConsoleMessage;
                #endregion

                #region Async Handlers

                // For every recorded pair, evaluates the script in the frame being injected, waits
                // synchronously for the object, and sets the property on it; pairs added later
                // apply from the next time this handler runs.
                _browser.InjectJsHandler = new Handler<InjectJsParameters>((parameters) =>
                {
                    if (_propertyInjections is null)
                        return;

                    foreach (var injection in _propertyInjections)
                    {
                        var windowFrameParams = parameters.Frame.ExecuteJavaScript<IJsObject>(injection.Item1);
                        var window = windowFrameParams.Result;
                        var propCollection = window.Properties;

                        propCollection[injection.Item2.Key] = injection.Item2.Value;
                    }
                });
                #endregion

                // Chromium context menu
                SetupContextMenu(_browserContextMenu);

                // Showing browser view on WinForms WebBrowserControl form.
                _browserView.InitializeFrom(_browser);
                // InitializeComponent creates the view but does not add it; it joins Controls only
                // once a browser exists to drive it.
                Controls.Add(_browserView);
            }
            else
            {
                // Shown in place of the browser when the factory returns null.
                Label label = new()
                {
                    AutoSize = true,
                    Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point,
                    ((byte) (0))),
                    Text = "Unable to load web browser.  Please close all instances of Composer and try again",
                    Dock = DockStyle.Fill
                };
                Controls.Add(label);
            }
        }

        /// <summary>
        /// BeginInvoke moves the change to the UI thread because callers include task
        /// continuations; if the handle does not exist yet, the change is dropped.
        /// </summary>
        private void UpdateVisibility(bool visible)
        {
            if (this.IsHandleCreated)
            {
                BeginInvoke(new Action(() =>
                {
                    this.Visible = visible;
                }));
            }
        }

        private void SetupContextMenu(WebBrowserContextMenu contextMenu = WebBrowserContextMenu.Refresh | WebBrowserContextMenu.RemoteDebugging)
        {
            // Installs the asynchronous handler the browser calls for a right click; the default
            // argument applies only when the method is called without one.
            _browser.ShowContextMenuHandler = new AsyncHandler<ShowContextMenuParameters, ShowContextMenuResponse>(CreateContextMenuHandler(contextMenu));
        }

        public void AddJavaScriptProperty(string jsObjectScript, KeyValuePair<string, object> property)
        {
            // Calls made before the browser exists or after it is disposed are dropped and never
            // replayed.
            if (_browser == null || _browser.IsDisposed)
                return;

            _propertyInjections.Add((jsObjectScript, property));
        }

        /// <summary>
        /// Returns false when there is no live browser; after a render crash it first reloads _url
        /// and waits for the load, then clears the flag and shows the control.
        /// </summary>
        private async Task<bool> IsReadyToExecuteJavaScript()
        {
            if (_browser == null ||
                _browser.IsDisposed)
                return false;

            if (!_reloadRequired)
                return true;

            // this user control has indicated that it's attached javascript object needs to be reloaded
            var url = _url.OriginalString;
            _log.Debug("Signaled to reload browser URL: " + url);

            await _browser.Navigation.LoadUrl(url);

            _reloadRequired = false;
            UpdateVisibility(true);
            return true;
        }

        public async Task ExecuteJavaScript(string jsScript)
        {
            if (!await IsReadyToExecuteJavaScript())
                return;

            await _browser.MainFrame.ExecuteJavaScript(jsScript);
        }

        public async Task<T> ExecuteJavaScript<T>(string jsScript)
        {
            // Returns default(T) without running the script when there is no live browser.
            if (!await IsReadyToExecuteJavaScript())
                return default;

            return await _browser.MainFrame.ExecuteJavaScript<T>(jsScript);
        }

        public void DisplayMessage(string message, string fontFamily = "Roboto, serif", string color = "#90a4ae")
        {
            if (_browser == null || _browser.IsDisposed)
                return;

            // Builds the page by concatenating the color, font and message into the markup, then
            // loads it as a base64 data URL so no URL escaping is needed; like DisplaySpinner and
            // LoadHtml, this bypasses Url, so history and _url stay unchanged.
            var messageHtml = @"
<html lang='en'>
    <head>
        <style type='text/css'>
            h1 {
                color: " + color + @";
                margin-top: 50px;
                text-align: center;
                font-size: 2rem;
                font-weight: bolder;
                line-height: 3rem;
                font-family: " + fontFamily + @";
                margin: 0;
                margin-block-start: 0.67em;
                margin-block-end: 0.67em;
                margin-inline-start: 0px;
                margin-inline-end: 0px;
            }
            div {
                display: block;
            }
        </style>
    </head>
    <body>
        <div>
            <h1>" + message + @"</h1>
        </div>
    </body>
</html>";

            _browser.Navigation.LoadUrl("data:text/html;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(messageHtml)));
        }

        public void DisplaySpinner(string color = "#90a4ae")
        {
            if (_browser == null || _browser.IsDisposed)
                return;

            // Every #ffffff in the embedded page becomes the requested color.
            var html = _spinnerHtml.Value.Replace("#ffffff", color);

            if (!string.IsNullOrWhiteSpace(html))
                _browser.Navigation.LoadUrl("data:text/html;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(html)));
        }

        public void LoadHtml(string html)
        {
            if (_browser == null || _browser.IsDisposed)
                return;

            // Empty or whitespace HTML loads about:blank instead of an empty data URL.
            _browser.Navigation.LoadUrl(string.IsNullOrWhiteSpace(html) ? "about:blank" : "data:text/html;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(html)));
        }

        public void Print()
        {
            _browser.MainFrame.Print();
        }

        /// <summary>
        /// Both branches report the browser's current address, which can differ from Url, for
        /// example a data URL after DisplayMessage.
        /// </summary>
        public void Reload(bool ignoreCache = false)
        {
            if (_browser == null || _browser.IsDisposed)
                return;

            if (ignoreCache)
            {
                _browser.Navigation.ReloadIgnoringCache().ContinueWith(task =>
                {
                    UrlLoadComplete?.Invoke(_browser.Url);
                });
            }
            else
            {
                _browser.Navigation.Reload().ContinueWith(task =>
                {
                    UrlLoadComplete?.Invoke(_browser.Url);
                });
            }
        }

        /// <summary>
        /// The menu is built on the calling thread, but it is shown on the UI thread through
        /// BeginInvoke while the pending task is returned at once. Every path completes with Close
        /// through TrySetResult, and only the first result counts, so completions from a click, a
        /// collapse and the end of Show can all run without conflict.
        /// </summary>
        private Func<ShowContextMenuParameters, Task<ShowContextMenuResponse>> CreateContextMenuHandler(WebBrowserContextMenu contextMenuSettings)
        {
            return parameters =>
            {
                var tcs = new TaskCompletionSource<ShowContextMenuResponse>();

                if (NoShowContextMenu)
                {
                    tcs.TrySetResult(ShowContextMenuResponse.Close());
                    return tcs.Task;
                }

                var menus = CreateMenus(contextMenuSettings, parameters, tcs);

                if (!menus.Any())
                {
                    tcs.TrySetResult(ShowContextMenuResponse.Close());
                    return tcs.Task;
                }

                BeginInvoke(new Action(() =>
                {
                    var contextMenu = new ContextMenu(menus.ToArray());
                    contextMenu.Collapse += (_, _) =>
                    {
                        tcs.TrySetResult(ShowContextMenuResponse.Close());
                    };

                    var location = 
                        new Point(parameters.Location.X, parameters.Location.Y);
                    contextMenu.Show(this, location);
                    // Every response in this handler is Close, so the browser's own menu is never
                    // used; item clicks still run their own actions.
                    tcs.TrySetResult(ShowContextMenuResponse.Close());
                }));

                return tcs.Task;
            };
        }

        /// <summary>
        /// Spelling suggestions come first, then one entry for each enabled flag, in the order
        /// Enum.GetValues returns the values.
        /// </summary>
        private static List<MenuItem> CreateMenus(WebBrowserContextMenu contextMenuSettings, ShowContextMenuParameters parameters, TaskCompletionSource<ShowContextMenuResponse> taskSource)
        {
            var menuItems = new List<MenuItem>();

            AddSpellingSuggestions(menuItems, contextMenuSettings, parameters, taskSource);

            foreach (WebBrowserContextMenu setting in Enum.GetValues(typeof(WebBrowserContextMenu)))
            {
                // Masking each defined value with the settings keeps that value only when its bits
                // are requested; a result that matches no case throws ArgumentOutOfRangeException.
                var item = setting & contextMenuSettings;

                switch (item)
                {
                    case WebBrowserContextMenu.Refresh:
                        menuItems.Add(new MenuItem("Refresh", (sender, args) =>
                        {
                            parameters.Browser.Navigation.Reload();
                            taskSource.TrySetResult(ShowContextMenuResponse.Close());
                        }));
                        break;
                    case WebBrowserContextMenu.RemoteDebugging:
                        // Remote Debugging appears only when debug logging is enabled, and it
                        // opens the page's DevTools address in a new WebBrowserForm.
                        if (_log.IsDebugEnabled)
                            menuItems.Add(new MenuItem("Remote Debugging", (sender, args) =>
                            {
                                var webDeb = new WebBrowserForm(parameters.Browser.DevTools.RemoteDebuggingUrl, "remotedebugging");
                                webDeb.Text = "Debug: " + parameters.Browser.DevTools.RemoteDebuggingUrl;
                                webDeb.Show();
                                taskSource.TrySetResult(ShowContextMenuResponse.Close());
                            }));
                        break;
                    // Development adds no entry.
                    case WebBrowserContextMenu.Development:
                        break;
                    case WebBrowserContextMenu.Disabled:
                        continue;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(contextMenuSettings), contextMenuSettings, null);
                }
            }

            return menuItems;
        }

        /// <summary>
        /// Does nothing when there are no dictionary suggestions, and clicking a suggestion
        /// replaces the misspelled word. A separator goes before the suggestions only if entries
        /// already exist, and after them unless the settings are Disabled; for example, with
        /// Refresh set the menu is: suggestions, separator, Refresh.
        /// </summary>
        private static void AddSpellingSuggestions(List<MenuItem> menuItems, WebBrowserContextMenu contextMenuSettings, ShowContextMenuParameters parameters, TaskCompletionSource<ShowContextMenuResponse> taskSource)
        {
            if (parameters?.SpellCheckMenu?.DictionarySuggestions == null)
                return;

            var dictionaryMenus =
                parameters.SpellCheckMenu.DictionarySuggestions
                    .Select(suggestion => new MenuItem(suggestion, (sender, args) =>
                    {
                        parameters.Browser.ReplaceMisspelledWord(suggestion);
                        taskSource.TrySetResult(ShowContextMenuResponse.Close());
                    }))
                    .ToArray();

            if (!dictionaryMenus.Any())
                return;

            if (menuItems.Count > 0)
                menuItems.Add(new MenuItem("-"));

            menuItems.AddRange(dictionaryMenus);

            if (contextMenuSettings != WebBrowserContextMenu.Disabled)
                menuItems.Add(new MenuItem("-"));
        }

        private void BrowserLoadStarted(object sender, LoadStartedEventArgs args)
        {
            // A wait cursor is shown while a page loads; BrowserLoadFinished restores the default.
            SetCursor(Cursors.WaitCursor);
        }

        private void BrowserLoadFinished(object sender, LoadFinishedEventArgs args)
        {
            SetCursor(Cursors.Default);
        }

        private void HandleRenderProcessTermination(object sender, RenderProcessTerminatedEventArgs args)
        {
            // Exit code 0 is treated as a normal end and ignored; any other code hides the control
            // until a reload happens.
            if (args.ExitCode == 0)
                return;

            _reloadRequired = true;
            _log.Debug($"Browser with URL: {args.Browser.Url} render process was terminated with status {args.TerminationStatus} and Exit Code {args.ExitCode}");
            UpdateVisibility(false);
        }

        private void SetCursor(Cursor c)
        {
            // Browser events may arrive off the UI thread, so the call re-posts itself there.
            if (this.InvokeRequired)
            {
                BeginInvoke(new SetCursorHandler(SetCursor), c);
            }
            else
            {
                Cursor = c;
            }
        }

        /// <summary>
        /// On the UI thread, swaps in a fresh view set up like InitializeComponent's, creates a new
        /// browser, and assigns Url to itself so the setter navigates and sets the cookie again,
        /// then raises ReloadRequired. Dispose unhooks this handler first, so a deliberate shutdown
        /// does not trigger a rebuild.
        /// </summary>
        private void BrowserDisposed(object sender, EventArgs args)
        {
            _log.Debug("Browser "+Url + " disposed");
            BeginInvoke(new Action(async () =>
            {
                this.Controls.Remove(this._browserView);
                _browserView?.Dispose();
                this._browserView = new DotNetBrowser.WinForms.BrowserView()
                {
                    AutoSize = true,
                    Dock = DockStyle.Fill,
                    Margin = new Padding(7),
                    Name = "_browserView",
                    TabIndex = 1,
                    MinimumSize = new Size(100, 100)
                };
                await InitializeBrowser(_storageLocation, _browserContextMenu, _popUpImage);
                Url = Url;
                ReloadRequired?.Invoke();
            }));
        }

        #endregion

        /// <summary>
        /// Index 0 is the newest entry, so going back means raising the index. The history and
        /// position are kept as they were when the setter of Url runs, so repeated calls walk
        /// further back through the list.
        /// </summary>
        public void Previous()
        {
            // Moves one step toward older entries and stops at the last index; for example,
            // history [C,B,A] at position 0 moves to position 1 and loads B.
            if (currentPosition < history.Length - 1)
            { 
                currentPosition++;
            }
            var savedHistory = history;
            var savedPosition = currentPosition;
            this.Url = this.Current;
            history = savedHistory;
            currentPosition = savedPosition;
        }
        /// <summary>
        /// Mirror of Previous toward newer entries, stopping at index 0; at 0 it loads the current
        /// entry again.
        /// </summary>
        public void Next()
        {
            if (currentPosition > 0)
            { 
                currentPosition--;
            }
            var savedHistory = history;
            var savedPosition = currentPosition;
            this.Url = this.Current;
            history = savedHistory;
            currentPosition = savedPosition;
        }

        /// <summary>
        /// Writes the main frame's current markup, replacing any existing file.
        /// </summary>
        public void SaveWebPage(string fileName)
        {
            File.WriteAllText(fileName, _browser.MainFrame.Html);
        }

        /// <summary>
        /// Puts the new address at index 0. At the head every old entry is kept; otherwise entries
        /// newer than the current position are dropped, so [C,B,A] at position 1 plus D gives
        /// [D,B,A] at position 0.
        /// </summary>
        private void Add(string historyItem)
        {
            List<string> newHistory = new List<string>();
            newHistory.Add(historyItem);
            if (IsAtHead)
            {
                newHistory.AddRange(history);
            }
            else
            {
                for (int i = currentPosition; i < this.Length; i++)
                {
                    newHistory.Add(history[i]);
                }
            }
            history = newHistory.ToArray();
            currentPosition = 0;
        }

        /// <summary>
        /// Unhooks the broker and browser events before disposing the browser, so BrowserDisposed
        /// does not rebuild it, then disposes the view and each child control before the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Quasario.Broker.Broker.Instance.BrokerTimerExpired -= Instance_BrokerTimerExpired;

            if (_browser != null && !_browser.IsDisposed)
            {
                _browser.Navigation.LoadStarted -= BrowserLoadStarted;
                _browser.Navigation.LoadFinished -= BrowserLoadFinished;
                _browser.Disposed -= BrowserDisposed;
                _browser.ConsoleMessageReceived -= HandleConsoleMessage;
                _browser.Dispose();
            }

            _browserView?.Dispose();

            foreach (Control control in Controls)
            {
                control.Dispose();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       #endregion

       #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _browserView = new DotNetBrowser.WinForms.BrowserView();
            SuspendLayout();
            // 
            // _browserView
            // 
            _browserView.AutoSize = true;
            _browserView.Dock = DockStyle.Fill;
            _browserView.Location = new Point(0, 0);
            _browserView.Margin = new Padding(7);
            _browserView.Name = "_browserView";
            _browserView.Size = new Size(798, 986);
            _browserView.TabIndex = 1;
            _browserView.MinimumSize = new Size(100, 100);
            // 
            // WebBrowserControl
            // 
            AutoScaleDimensions = new SizeF(14F, 29F);
            AutoScaleMode = AutoScaleMode.Font;
            Margin = new Padding(7);
            Name = "WebBrowserControl";
            Size = new Size(798, 986);
            ResumeLayout(false);


        }

       /// <summary>
       /// Addresses, newest first; the list starts empty, so the history properties report an empty
       /// list until the first Url assignment.
       /// </summary>
       private string[] history = new string[] { };

       private IContainer components;

       /// <summary>
       /// Replaced by BrowserDisposed when the browser is rebuilt, so references to it must not be
       /// held elsewhere.
       /// </summary>
       private BrowserView _browserView;

       #endregion
  }
}
