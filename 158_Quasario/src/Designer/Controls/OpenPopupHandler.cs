/*
 * Handles DotNetBrowser popup requests by showing each popup browser in a new top-level Form that
 * hosts a BrowserView. The request is marshalled onto the parent form's UI thread before any
 * window is built. Each popup browser gets its own create-popup, open-popup and download handlers,
 * so popups opened from a popup take the same path. The form's lifetime and the browser's lifetime
 * are tied together: closing the window disposes the browser, and disposing the browser closes and
 * disposes the window. The window title follows the page title.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using DotNetBrowser.Browser;
using DotNetBrowser.Browser.Handlers;
using DotNetBrowser.Handlers;
using DotNetBrowser.Navigation.Events;
using DotNetBrowser.WinForms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// A Dot Net Browser handler for PopUp requests.
    /// </summary>
    public class OpenPopupHandler : IHandler<OpenPopupParameters>
    {
        private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Evaluated on every request rather than stored once, so the parent can be supplied after
        /// the handler is created. It is also handed on to nested handlers.
        /// </summary>
        private readonly Func<Form> _getParent;
        private readonly Image _iconImage;

        public OpenPopupHandler(Func<Form> getParent, Image iconImage)
        {
            _getParent = getParent;
            _iconImage = iconImage;
        }

        [DllImport("user32.dll", EntryPoint = "DestroyIcon", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// Without a parent form, the popup is never shown and only a warning is logged.
        /// </summary>
        public void Handle(OpenPopupParameters parameters)
        {
            var parent = _getParent();
            if (parent != null)
            {
                // BeginInvoke queues ShowPopup on the parent's UI thread and returns without
                // waiting for it.
                parent.BeginInvoke((Action)(() =>
                {
                    ShowPopup(parameters.PopupBrowser, parameters.Rectangle);
                }));
            }
            else
            {
                _log.WarnFormat("Browser pop up handler called without parent form to invoke. Ensure you have set the {0} property on the {1} class",
                    nameof(BrowserFactory.DefaultParent), nameof(BrowserFactory));
            }
        }

        private void ShowPopup(IBrowser popupBrowser, DotNetBrowser.Geometry.Rectangle rectangle)
        {
            popupBrowser.CreatePopupHandler = new Handler<CreatePopupParameters, CreatePopupResponse>(CreatePopupHandler.Create);
            // A fresh handler with the same parent source and icon lets popups from this popup
            // open the same way.
            popupBrowser.OpenPopupHandler = new OpenPopupHandler(_getParent, _iconImage);

            var browserView = new BrowserView
            {
                Dock = DockStyle.Fill,
                MinimumSize = new Size(100, 100)
            };

            browserView.InitializeFrom(popupBrowser);

            var form = new Form();
            InitializeIcon(form);
            InitializeBounds(form, browserView, rectangle);
            InitializeEventHandlers(form, popupBrowser);

            // The download handler receives this popup form rather than the parent.
            popupBrowser.StartDownloadHandler = new DownloadHandler(() => form);

            form.Controls.Add(browserView);
            form.Show();
        }

        private void InitializeEventHandlers(Form form, IBrowser popupBrowser)
        {
            // The IsDisposed check skips a second disposal when the close was itself triggered by
            // the browser being disposed.
            form.Closed += (sender, args) =>
            {
                if (!popupBrowser.IsDisposed)
                {
                    popupBrowser.Dispose();
                }
            };

            // Both Disposed handlers queue their work through BeginInvoke. They are subscribed in
            // this order, so Close is queued before Dispose.
            popupBrowser.Disposed += (sender, args) =>
            {
                form.BeginInvoke((Action)(() => form.Close()));
            };

            popupBrowser.TitleChanged += (sender, e) =>
            {
                form.BeginInvoke((Action)(() => form.Text = e.Title));
            };

            // The title may still be blank when loading finishes. This polls at most 5 times, 250
            // ms apart (about 1.25 s), then applies whatever title exists, which can be empty.
            popupBrowser.Navigation.LoadFinished += async (sender, args) =>
            {
                var attempts = 0;
                while (string.IsNullOrWhiteSpace(args.Browser.Title) && attempts < 5)
                {
                    attempts++;
                    await Task.Delay(250);
                }

                form.BeginInvoke((Action)(() => form.Text = args.Browser.Title));
            };

            popupBrowser.Disposed += (sender, args) =>
            {
                form.BeginInvoke((Action)(() => form.Dispose()));
            };
        }

        private void InitializeIcon(Form form)
        {
            // A null or non-Bitmap image gives no handle, so the form gets no icon and ShowIcon is
            // false. GetHicon creates an unmanaged handle, and DestroyIcon releases it once the
            // form is shown.
            var bitmap = _iconImage as Bitmap;
            var handle = bitmap?.GetHicon();
            var icon = handle == null ? null : Icon.FromHandle(handle.Value);
            form.Icon = icon;
            form.ShowIcon = icon != null;
            form.Shown += (sender, args) =>
            {
                if (icon != null)
                {
                    DestroyIcon(icon.Handle);
                }
            };
        }

        /// <summary>
        /// For a rectangle at (100, 50) with size 640x480, the form is placed at (100, 50) with a
        /// 640x480 client area. An empty rectangle leaves the default position and uses an 800x600
        /// window.
        /// </summary>
        private void InitializeBounds(Form form, BrowserView browserView, DotNetBrowser.Geometry.Rectangle rectangle)
        {
            if (!rectangle.IsEmpty)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(rectangle.Origin.X, rectangle.Origin.Y);
                form.ClientSize = new Size((int)rectangle.Size.Width, (int)rectangle.Size.Height);
                browserView.Width = (int)rectangle.Size.Width;
                browserView.Height = (int)rectangle.Size.Height;
            }
            else
            {
                form.Width = 800;
                form.Height = 600;
            }
        }
    }
}
