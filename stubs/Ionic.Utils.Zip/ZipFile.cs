// Stand-in for Ionic.Utils.Zip: the old namespace of the DotNetZip archive library; it hands each call on to DotNetZip's Ionic.Zip.ZipFile.
using System;
using System.Collections.Generic;
using System.IO;

namespace Ionic.Utils.Zip
{
    public class ZipFile : IDisposable
    {
        private readonly global::Ionic.Zip.ZipFile _zip;

        /// <summary>Opens the archive when the file exists; otherwise Save creates it.</summary>
        public ZipFile(string zipFileName)
            : this(new global::Ionic.Zip.ZipFile(zipFileName))
        {
        }

        private ZipFile(global::Ionic.Zip.ZipFile zip)
        {
            _zip = zip;
        }

        /// <summary>Opens an existing archive; a missing file throws.</summary>
        public static ZipFile Read(string zipFileName)
        {
            return new ZipFile(global::Ionic.Zip.ZipFile.Read(zipFileName));
        }

        /// <summary>The names of the entries, with '/' between folders.</summary>
        public ICollection<string> EntryFileNames => _zip.EntryFileNames;

        /// <summary>Adds a file, stored in the archive folder given ("" for the root) under its own name.</summary>
        public void AddFile(string fileName, string directoryPathInArchive)
        {
            _zip.AddFile(fileName, directoryPathInArchive);
        }

        /// <summary>Adds a folder and everything in it, stored under the archive folder given.</summary>
        public void AddDirectory(string directoryName, string directoryPathInArchive)
        {
            _zip.AddDirectory(directoryName, directoryPathInArchive);
        }

        /// <summary>Writes the archive to its file.</summary>
        public void Save()
        {
            _zip.Save();
        }

        /// <summary>Extracts every entry under the folder; an existing file is overwritten only when asked, and throws otherwise.</summary>
        public void ExtractAll(string path, bool wantOverwrite)
        {
            _zip.ExtractAll(path, wantOverwrite
                ? global::Ionic.Zip.ExtractExistingFileAction.OverwriteSilently
                : global::Ionic.Zip.ExtractExistingFileAction.Throw);
        }

        /// <summary>Writes the content of one entry to the stream; a name not in the archive throws.</summary>
        public void Extract(string fileName, Stream outputStream)
        {
            global::Ionic.Zip.ZipEntry entry = _zip[fileName];
            if (entry == null)
            {
                throw new ArgumentException(string.Format("The archive has no entry named '{0}'.", fileName), nameof(fileName));
            }

            entry.Extract(outputStream);
        }

        public void Dispose()
        {
            _zip.Dispose();
        }
    }
}
