// Written for the detective suite from its callers: state the suite shares across its windows.
namespace LibDetectiveSuite
{
    /// <summary>
    /// Holds what the suite learns at start-up for the rest of the program, one instance per process.
    /// </summary>
    public sealed class ApplicationManager
    {
        private static readonly ApplicationManager instance_ = new ApplicationManager();

        private string directorIP_ = "";

        private ApplicationManager()
        {
        }

        /// <summary>
        /// The single instance
        /// </summary>
        public static ApplicationManager Instance
        {
            get
            {
                return instance_;
            }
        }

        /// <summary>
        /// IP address of the Director to connect to without asking; set from the command line,
        /// empty when none was given.
        /// </summary>
        public string DirectorIP
        {
            get
            {
                return directorIP_;
            }
            set
            {
                directorIP_ = value ?? "";
            }
        }
    }
}
