/*
 * Default IDiagnosticsHelper, which DiagnosticsManager uses when no helper is passed to it. It
 * points downloads at the Diagnostics folder under roaming application data and wraps the
 * environment, the file system and an HttpClient built on UnreachableHttpHandler.
 */
using Quasario.Designer.Interfaces;
using System.IO;
using System.Net.Http;

namespace Quasario.Designer.Diagnostics
{
    public class DiagnosticsHelper : IDiagnosticsHelper
    {
        public DiagnosticsHelper()
        {
            DiagnosticsPath = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                @"Quasario\Diagnostics");
            EnvironmentWrapper = new EnvironmentWrapper();
            FileSystemWrapper = new Quasario.Client.FileSystemWrapper();
            Client = new HttpClient(new UnreachableHttpHandler());
        }

        public string DiagnosticsPath { get; }

        public IEnvironmentWrapper EnvironmentWrapper { get; }

        public IFileSystemWrapper FileSystemWrapper { get; }

        public HttpClient Client { get; }
    }
}
