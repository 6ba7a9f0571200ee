/*
 * Keeps the newest build of the diagnostics web page installed locally. DownloadCurrentAsync lists
 * the storage bucket, picks the highest version key under "prod/", and downloads and extracts it
 * into a "version-N" folder unless that folder already has index.html. Url returns index.html from
 * the highest-numbered installed folder. Clean deletes every other version folder, the downloaded
 * zips and a legacy "build" folder. All file, environment and HTTP access goes through
 * IDiagnosticsHelper.
 */
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using static System.Reflection.MethodBase;

namespace Quasario.Designer.Diagnostics
{
    public class DiagnosticsManager
    {
        private static readonly IConfiguredLogger _log = LogManager.GetLogger(GetCurrentMethod().DeclaringType);

        private readonly IDiagnosticsHelper _helper;

        /// <summary>
        /// Passing a helper replaces the real paths, environment, file system and HTTP client, for
        /// example with test doubles.
        /// </summary>
        public DiagnosticsManager(IDiagnosticsHelper helper = null)
        {
            _helper = helper ?? new DiagnosticsHelper();
        }

        public const string ENVIRONMENT_VARIABLE_NAME = "C4DiagnosticsUrl";
        public const string BUCKET_URL = "https://composer-web-components.s3.amazonaws.com/";
        public const string KEY_IDENTIFIER = "prod/";
        public const string BUILD_PREFIX = "version-";
        public const string LEGACY_BUILD_DIRECTORY = "build";
        public const string INDEX_FILE = "index.html";

        /// <summary>
        /// This is the environment variable which can be set, which will result in a local url to be used for development.
        /// </summary>
        public string DevelopUrl
        {
            get {
                var result = _helper.EnvironmentWrapper.GetUserVariable(ENVIRONMENT_VARIABLE_NAME);
                // Throws for an unset variable as well as for a relative or malformed value, so
                // the getter never returns a non-absolute URI.
                if (!Uri.TryCreate(result, UriKind.Absolute, out _)) {
                    throw new UriFormatException(result);
                }

                return result;
            }
            set {
                // Validates before writing, so an invalid value never reaches the environment.
                if (!Uri.TryCreate(value, UriKind.Absolute, out _)) {
                    throw new UriFormatException(value);
                }

                _helper.EnvironmentWrapper.SetUserVariable(ENVIRONMENT_VARIABLE_NAME, value);
            }
        }

        /// <summary>
        /// This is the resulting path, in our AppData, which should have a copy of the latest version that we've found.
        /// </summary>
        public string Url
        {
            get {
                try {
                    // Highest version first; with no version folders the default tuple has a null
                    // Directory, and null is returned.
                    var current = GetOrderedInstalledVersions.FirstOrDefault();
                    if (string.IsNullOrWhiteSpace(current.Directory)) {
                        return null;
                    }
                    var indexPath = Path.Combine(current.Directory, INDEX_FILE);

                    // A version folder without index.html yields null; an older folder is not used
                    // as a fallback.
                    return _helper.FileSystemWrapper.Exists(indexPath)
                        ? indexPath
                        : null;
                }
                catch (Exception e) {
                    _log.ErrorFormat("Unexpected exception in property {0}: {1}", nameof(Url), e);
                    return null;
                }
            }
        }

        /// <summary>
        /// This will check out what the latest version number is available on the bucket, and will determine what to download if needed.
        /// </summary>
        /// <returns>True if we have the current version on disk, false if we failed to get one.</returns>
        public async Task<bool> DownloadCurrentAsync()
        {
            try {
                // Created up front so the zip write and the extraction below have a target folder.
                if (!_helper.FileSystemWrapper.DirectoryExists(_helper.DiagnosticsPath)) {
                    _helper.FileSystemWrapper.CreateDirectory(_helper.DiagnosticsPath);
                }
                var client = _helper.Client;
                {
                    var response = await client.GetAsync(BUCKET_URL);
                    if (response.StatusCode != HttpStatusCode.OK) {
                        _log.WarnFormat("Server returned {0} for GET request {1}", response.StatusCode, BUCKET_URL);
                        return false;
                    }

                    var xmlResponse = XElement.Load(XmlReader.Create(await response.Content.ReadAsStreamAsync()));
                    // Keys must start with "prod/" and contain "-" and ".zip". Splitting on '-'
                    // and '.' makes token 1 the version, so "prod/diagnostics-123.zip" gives 123.
                    // A non-numeric token throws, and the catch below returns false.
                    var currentVersion = xmlResponse
                        .XPathSelectElements("//*[local-name()='Key']")
                        .Where(e => e.Value.StartsWith(KEY_IDENTIFIER) && e.Value.Contains("-") && e.Value.Contains(".zip"))
                        .Select(e => (Path: e.Value, Version: long.Parse(e.Value.Split('-', '.')[1])))
                        .OrderByDescending(tuple => tuple.Item2)
                        .FirstOrDefault();

                    // The folder name matches the "version-*" pattern that
                    // GetOrderedInstalledVersions parses.
                    var currentVersionPath = Path.Combine(_helper.DiagnosticsPath, $"{BUILD_PREFIX}{currentVersion.Version}");

                    // If this version is already extracted, nothing is downloaded and the method
                    // reports success.
                    if (_helper.FileSystemWrapper.Exists(Path.Combine(currentVersionPath, INDEX_FILE))) {
                        return true;
                    }

                    var buildDownloadUrl = BUCKET_URL + currentVersion.Path;
                    var downloadResult = await client.GetAsync(buildDownloadUrl);
                    if (downloadResult.StatusCode != HttpStatusCode.OK) {
                        _log.WarnFormat("Server returned {0} for GET request {1}", downloadResult.StatusCode, buildDownloadUrl);
                        return false;
                    }

                    // The zip is saved under the key's file name in the Diagnostics folder, where
                    // Clean later deletes files matching "diagnostics-*.zip".
                    var filePath = Path.Combine(_helper.DiagnosticsPath, Path.GetFileName(currentVersion.Path));
                    using (var fileStream = _helper.FileSystemWrapper.CreateWritableStream(filePath, FileMode.OpenOrCreate))
                    {
                        await downloadResult.Content.CopyToAsync(fileStream);
                    }
                    // Extraction into the version folder is what creates the index.html that Url
                    // looks for.
                    _helper.FileSystemWrapper.ExtractZip(filePath, currentVersionPath);
                    return true;
                }
            }
            catch (Exception e) {
                _log.ErrorFormat("Unexpected error: {0}", e);
                return false;
            }
        }

        public void Clean()
        {
            try
            {
                // Skip(1) keeps the first entry in descending order, which is the highest parsed
                // version.
                foreach (var older in GetOrderedInstalledVersions.Skip(1))
                    _helper.FileSystemWrapper.TryDeleteDirectory(older.Directory, true);

                // Downloaded archives are deleted because only the extracted folders are used.
                foreach (var zip in _helper.FileSystemWrapper.GetFiles(_helper.DiagnosticsPath, "diagnostics-*.zip"))
                    _helper.FileSystemWrapper.TryDelete(zip);

                // The "build" folder does not match the "version-*" pattern, so it is removed
                // separately.
                var legacyBuildDirectory = Path.Combine(_helper.DiagnosticsPath, LEGACY_BUILD_DIRECTORY);
                if (_helper.FileSystemWrapper.DirectoryExists(legacyBuildDirectory))
                    _helper.FileSystemWrapper.TryDeleteDirectory(legacyBuildDirectory, true);
            }
            catch (Exception e) {
                _log.WarnFormat("Error running {0}: {1}", nameof(Clean), e);
            }
        }

        /// <summary>
        /// Each "version-*" folder is paired with the number after its last '-' and sorted highest
        /// first.
        /// </summary>
        private System.Collections.Generic.IEnumerable<(long Version, string Directory)> GetOrderedInstalledVersions =>
            _helper
                .FileSystemWrapper
                .GetDirectories(_helper.DiagnosticsPath, $"{BUILD_PREFIX}*")
                .Select(directory =>
                {
                    var defaultValue = (long.MinValue, directory);
                    // The split runs on the full path, so only the last segment is parsed, even if
                    // parent folders contain dashes.
                    var lastDash = directory.Split('-');

                    // Folders without a numeric suffix get long.MinValue, which sorts them last.
                    // Example: "version-7" gives 7 and "version-x" gives long.MinValue.
                    return lastDash.Length < 2 || !long.TryParse(lastDash.Last(), out var version)
                        ? defaultValue
                        : (version, directory);
                })
                .OrderByDescending(tuple => tuple.Item1);
    }
}
