/*
 * Answers a browser's start-download request by asking the user where to save the file, then
 * either starting the download at that path or cancelling it. Handle chooses the dialog's starting
 * folder, GetSaveLocation runs the save dialog on the parent form's UI thread, and
 * PromptSaveDialog returns the chosen path or null. The folder of the last accepted path is kept
 * in a static field shared by all handler instances and is reused for the next download while that
 * folder still exists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Quasario.Client;
using DotNetBrowser.Downloads.Handlers;
using DotNetBrowser.Handlers;

namespace Quasario.Designer.Controls
{
    public class DownloadHandler : IHandler<StartDownloadParameters, StartDownloadResponse>
    {
        private readonly Func<Form> _getParent;
        /// <summary>
        /// Static, so every handler instance shares it; null until the user first accepts a save
        /// location.
        /// </summary>
        private static string     _lastDownloadLocation;

        public DownloadHandler(Func<Form> getParent) { _getParent = getParent; }

        public StartDownloadResponse Handle(StartDownloadParameters parameters)
        {
            // Falls back to the user's Downloads folder when no folder is remembered yet or the
            // remembered one has since been deleted.
            string initialDir = (_lastDownloadLocation != null && Directory.Exists(_lastDownloadLocation))
                ? _lastDownloadLocation
                : KnownFolders.GetPath(KnownFolder.Downloads);

            var location = GetSaveLocation("Download", initialDir, parameters.Download.Info.SuggestedFileName);

            // A null or blank path means the dialog was dismissed, so the download is cancelled
            // and the remembered folder is left unchanged.
            if (string.IsNullOrWhiteSpace(location))
            {
                return StartDownloadResponse.Cancel();
            }
            else
            {
                _lastDownloadLocation = Path.GetDirectoryName(location);
                return StartDownloadResponse.DownloadTo(location);
            }
        }

        private string GetSaveLocation(string title, string initialDirectory, string suggestedFileName)
        {
            string location = null;

            Action prompt = () => { location = PromptSaveDialog(title, initialDirectory, suggestedFileName); };

            var parent = _getParent();
            // Invoke blocks until the dialog closes on the UI thread, so location is already set
            // when the method returns.
            if (parent.InvokeRequired)
            {
                parent.Invoke(prompt);
            }
            else
            {
                prompt(); // We're already on the main app thread, execute synchronously.
            }

            return location;
        }

        private string PromptSaveDialog(string title, string initialDirectory, string suggestedFileName)
        {
            using (var dialog = new SaveFileDialog
                                {
                                    InitialDirectory = initialDirectory,
                                    Title = title,
                                    CheckFileExists = false,
                                    CheckPathExists = true,
                                    FileName = suggestedFileName,
                                })
            {
                if (dialog.ShowDialog(_getParent()) == DialogResult.OK)
                {
                    return dialog.FileName;
                }
            }

            return null;
        }
    }
}
