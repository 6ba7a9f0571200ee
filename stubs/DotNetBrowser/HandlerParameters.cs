// Stand-in for DotNetBrowser: a Chromium browser engine; these are the requests its handlers get and the answers they give, kept as plain values since the stand-in raises no request itself.
using System.Collections.Generic;
using DotNetBrowser.Browser;
using DotNetBrowser.Downloads;
using DotNetBrowser.Geometry;

namespace DotNetBrowser.Browser.Handlers
{
    public sealed class CreatePopupParameters
    {
    }

    public sealed class CreatePopupResponse
    {
        private CreatePopupResponse(bool create)
        {
            IsCreate = create;
        }

        /// <summary>True when the popup may open; false when it is suppressed.</summary>
        public bool IsCreate { get; }

        public static CreatePopupResponse Create()
        {
            return new CreatePopupResponse(true);
        }

        public static CreatePopupResponse Suppress()
        {
            return new CreatePopupResponse(false);
        }
    }

    public sealed class OpenPopupParameters
    {
        public OpenPopupParameters(IBrowser popupBrowser, Rectangle rectangle)
        {
            PopupBrowser = popupBrowser;
            Rectangle = rectangle;
        }

        public IBrowser PopupBrowser { get; }

        /// <summary>The bounds the page asked for; empty when it asked for none.</summary>
        public Rectangle Rectangle { get; }
    }

    public sealed class RequestPrintParameters
    {
    }

    public sealed class RequestPrintResponse
    {
        private RequestPrintResponse()
        {
        }

        public static RequestPrintResponse ShowPrintPreview()
        {
            return new RequestPrintResponse();
        }
    }

    public sealed class InjectJsParameters
    {
        public InjectJsParameters(IFrame frame)
        {
            Frame = frame;
        }

        public IFrame Frame { get; }
    }

    public sealed class SpellCheckMenu
    {
        public SpellCheckMenu(IEnumerable<string> dictionarySuggestions)
        {
            DictionarySuggestions = new List<string>(dictionarySuggestions ?? new string[0]);
        }

        public IList<string> DictionarySuggestions { get; }
    }

    public sealed class ShowContextMenuParameters
    {
        public ShowContextMenuParameters(IBrowser browser, Point location, SpellCheckMenu spellCheckMenu)
        {
            Browser = browser;
            Location = location;
            SpellCheckMenu = spellCheckMenu;
        }

        public IBrowser Browser { get; }

        /// <summary>Where the menu was asked for, in the view's coordinates.</summary>
        public Point Location { get; }
        public SpellCheckMenu SpellCheckMenu { get; }
    }

    public sealed class ShowContextMenuResponse
    {
        private ShowContextMenuResponse()
        {
        }

        public static ShowContextMenuResponse Close()
        {
            return new ShowContextMenuResponse();
        }
    }
}

namespace DotNetBrowser.Browser.Dialogs.Handlers
{
    public sealed class AlertParameters
    {
        public AlertParameters(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}

namespace DotNetBrowser.Net.Handlers
{
    public sealed class SelectCertificateParameters
    {
    }

    public sealed class SelectCertificateResponse
    {
        private SelectCertificateResponse()
        {
        }

        public static SelectCertificateResponse Cancel()
        {
            return new SelectCertificateResponse();
        }
    }
}

namespace DotNetBrowser.Downloads
{
    public sealed class DownloadInfo
    {
        public DownloadInfo(string suggestedFileName)
        {
            SuggestedFileName = suggestedFileName;
        }

        public string SuggestedFileName { get; }
    }

    public interface IDownload
    {
        DownloadInfo Info { get; }
    }
}

namespace DotNetBrowser.Downloads.Handlers
{
    public sealed class StartDownloadParameters
    {
        public StartDownloadParameters(IDownload download)
        {
            Download = download;
        }

        public IDownload Download { get; }
    }

    public sealed class StartDownloadResponse
    {
        private StartDownloadResponse(string targetPath)
        {
            TargetPath = targetPath;
        }

        /// <summary>Where the file is to be saved; null when the download was cancelled.</summary>
        public string TargetPath { get; }

        public static StartDownloadResponse Cancel()
        {
            return new StartDownloadResponse(null);
        }

        public static StartDownloadResponse DownloadTo(string targetPath)
        {
            return new StartDownloadResponse(targetPath);
        }
    }
}
