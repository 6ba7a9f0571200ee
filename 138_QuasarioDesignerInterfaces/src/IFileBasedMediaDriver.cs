using System.Collections.Generic;

namespace Quasario.Designer.Interfaces {
    /// <summary>
    /// A media driver that reads from a network share and scans folders for media.
    /// </summary>
    public interface IFileBasedMediaDriver {
        // current SharePath from director registry (usually "Composer")
        // is used to allow the rapdg to be transport independent
        // valid media share paths are currently:
        //   tfdp://192.168.1.2
        //   ftp://192.168.1.2
        //   smb://192.168.1.2:139
        string MediaSharePath { get; }

        // relative path stored in the database
        // normally "" or "/" but can be a subdirectory of the share
        // can be root, or any subdirectory under the share
        string MediaPath { get; }

        // relative path stored in the database
        // normally "" or "/" but can be a subdirectory of the share (but not under the mediapath)
        // can be root, or any subdirectory under the share
        string PicturePath { get; }

        bool IsOnline { get; }

        bool CanEditContent { get; }

        /// <summary>
        /// Separate lists give the audio and the video extensions, and the flags switch each scan
        /// step on or off.
        /// </summary>
        void StartScan(string directory, List<string> audioExts, List<string> videoExts, bool useLookup, bool setImageFromLookup, bool removeStaleMedia, bool syncFromTags, bool playlists, bool iTunes);

        void StopScan();
    }
}
