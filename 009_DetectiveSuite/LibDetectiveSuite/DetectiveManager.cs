// Written for the detective suite from its callers: where the detective tools are installed.
using System;
using System.IO;
using System.Reflection;

namespace LibDetectiveSuite
{
    /// <summary>
    /// Knows where the detective tools are installed, one instance per process.
    /// </summary>
    public sealed class DetectiveManager
    {
        /// <summary>
        /// Name of the folder, beside the program's Images folder, that holds the detectives' assemblies.
        /// </summary>
        private const string DETECTIVE_FOLDER = "Detectives";

        private static readonly DetectiveManager instance_ = new DetectiveManager();

        private DetectiveManager()
        {
        }

        /// <summary>
        /// The single instance
        /// </summary>
        public static DetectiveManager Instance
        {
            get
            {
                return instance_;
            }
        }

        /// <summary>
        /// The folder the detective tools' assemblies are in, without a trailing separator.
        /// </summary>
        /// <remarks>
        /// It is the "Detectives" folder inside the program's folder (the folder of this library),
        /// so the tools reach the program's images as
        /// <c>LocateDetectiveDirectory() + "\\..\\Images\\"</c>. The path comes from the code base
        /// rather than the location, so a shadow-copied library still finds the installed tools.
        /// </remarks>
        public string LocateDetectiveDirectory()
        {
            string library = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            return Path.Combine(Path.GetDirectoryName(library), DETECTIVE_FOLDER);
        }
    }
}
