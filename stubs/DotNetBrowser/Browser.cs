// Stand-in for DotNetBrowser: a Chromium browser engine; its browser loads no page, runs no script and raises no page events, and it keeps the handlers and cookies it is given.
using System;
using System.Threading.Tasks;
using DotNetBrowser.Browser.Dialogs;
using DotNetBrowser.Browser.Dialogs.Handlers;
using DotNetBrowser.Browser.Events;
using DotNetBrowser.Browser.Handlers;
using DotNetBrowser.Downloads.Handlers;
using DotNetBrowser.Engine;
using DotNetBrowser.Handlers;
using DotNetBrowser.Navigation;
using DotNetBrowser.Navigation.Events;
using DotNetBrowser.Net.Handlers;

namespace DotNetBrowser.Browser
{
    public interface IBrowser : IDisposable
    {
        IEngine Engine { get; }
        INavigation Navigation { get; }
        IFrame MainFrame { get; }
        IDevTools DevTools { get; }
        IJsDialogs JsDialogs { get; }

        /// <summary>The address last asked for; "about:blank" before any.</summary>
        string Url { get; }
        string Title { get; }
        bool IsDisposed { get; }

        IHandler<CreatePopupParameters, CreatePopupResponse> CreatePopupHandler { get; set; }
        IHandler<OpenPopupParameters> OpenPopupHandler { get; set; }
        IHandler<StartDownloadParameters, StartDownloadResponse> StartDownloadHandler { get; set; }
        IHandler<RequestPrintParameters, RequestPrintResponse> RequestPrintHandler { get; set; }
        IHandler<SelectCertificateParameters, SelectCertificateResponse> SelectCertificateHandler { get; set; }
        IHandler<InjectJsParameters> InjectJsHandler { get; set; }
        IAsyncHandler<ShowContextMenuParameters, ShowContextMenuResponse> ShowContextMenuHandler { get; set; }

        event EventHandler Disposed;
        event EventHandler<TitleChangedEventArgs> TitleChanged;
        event EventHandler<RenderProcessTerminatedEventArgs> RenderProcessTerminated;
        event EventHandler<ConsoleMessageReceivedEventArgs> ConsoleMessageReceived;

        void ReplaceMisspelledWord(string word);
    }

    public interface IFrame
    {
        /// <summary>The markup of the blank page.</summary>
        string Html { get; }

        /// <summary>No script runs; the task ends at once with no result (null).</summary>
        Task<object> ExecuteJavaScript(string javaScript);

        /// <summary>No script runs; the task ends at once with default(T).</summary>
        Task<T> ExecuteJavaScript<T>(string javaScript);

        void Print();
    }

    public interface IDevTools
    {
        /// <summary>Empty: no engine runs, so there is nothing to debug.</summary>
        string RemoteDebuggingUrl { get; }
    }

    /// <summary>
    /// The one browser kind: it shows nothing, and its navigation only records the address.
    /// </summary>
    internal sealed class BlankBrowser : IBrowser, INavigation, IFrame, IDevTools, IJsDialogs
    {
        private const string BlankPage = "<html><head></head><body></body></html>";

        private readonly IEngine _engine;
        private string _url = "about:blank";

        internal BlankBrowser(IEngine engine)
        {
            _engine = engine;
        }

        public IEngine Engine => _engine;
        public INavigation Navigation => this;
        public IFrame MainFrame => this;
        public IDevTools DevTools => this;
        public IJsDialogs JsDialogs => this;
        public string Url => _url;
        public string Title => string.Empty;
        public bool IsDisposed { get; private set; }

        public IHandler<CreatePopupParameters, CreatePopupResponse> CreatePopupHandler { get; set; }
        public IHandler<OpenPopupParameters> OpenPopupHandler { get; set; }
        public IHandler<StartDownloadParameters, StartDownloadResponse> StartDownloadHandler { get; set; }
        public IHandler<RequestPrintParameters, RequestPrintResponse> RequestPrintHandler { get; set; }
        public IHandler<SelectCertificateParameters, SelectCertificateResponse> SelectCertificateHandler { get; set; }
        public IHandler<InjectJsParameters> InjectJsHandler { get; set; }
        public IAsyncHandler<ShowContextMenuParameters, ShowContextMenuResponse> ShowContextMenuHandler { get; set; }
        public IHandler<AlertParameters> AlertHandler { get; set; }

        public event EventHandler Disposed;
        public event EventHandler<TitleChangedEventArgs> TitleChanged;
        public event EventHandler<RenderProcessTerminatedEventArgs> RenderProcessTerminated;
        public event EventHandler<ConsoleMessageReceivedEventArgs> ConsoleMessageReceived;
        public event EventHandler<LoadStartedEventArgs> LoadStarted;
        public event EventHandler<LoadFinishedEventArgs> LoadFinished;

        public void ReplaceMisspelledWord(string word)
        {
        }

        // INavigation: the address is kept, no page is fetched and no load event is raised.
        public Task LoadUrl(string url)
        {
            ThrowIfDisposed();
            _url = string.IsNullOrEmpty(url) ? "about:blank" : url;
            return Task.CompletedTask;
        }

        public Task Reload()
        {
            ThrowIfDisposed();
            return Task.CompletedTask;
        }

        public Task ReloadIgnoringCache()
        {
            ThrowIfDisposed();
            return Task.CompletedTask;
        }

        // IFrame
        public string Html => BlankPage;

        public Task<object> ExecuteJavaScript(string javaScript)
        {
            return Task.FromResult<object>(null);
        }

        public Task<T> ExecuteJavaScript<T>(string javaScript)
        {
            return Task.FromResult(default(T));
        }

        public void Print()
        {
        }

        // IDevTools
        public string RemoteDebuggingUrl => string.Empty;

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        private void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(nameof(IBrowser));
            }
        }
    }
}

namespace DotNetBrowser.Browser.Dialogs
{
    using DotNetBrowser.Browser.Dialogs.Handlers;

    public interface IJsDialogs
    {
        IHandler<AlertParameters> AlertHandler { get; set; }
    }
}

namespace DotNetBrowser.Navigation
{
    using DotNetBrowser.Navigation.Events;

    public interface INavigation
    {
        /// <summary>Records the address; the task ends at once and no page loads.</summary>
        Task LoadUrl(string url);
        Task Reload();
        Task ReloadIgnoringCache();

        event EventHandler<LoadStartedEventArgs> LoadStarted;
        event EventHandler<LoadFinishedEventArgs> LoadFinished;
    }
}
