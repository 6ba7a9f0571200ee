/*
 * Gathers the folder path, environment, file system and HTTP client that DiagnosticsManager
 * depends on, so they can be substituted.
 */
using Quasario.Designer.Interfaces;
using System.Net.Http;

namespace Quasario.Designer.Diagnostics
{
    public interface IDiagnosticsHelper
    {
        string DiagnosticsPath { get; }

        IEnvironmentWrapper EnvironmentWrapper { get; }

        IFileSystemWrapper FileSystemWrapper { get; }

        HttpClient Client { get; }
    }
}
