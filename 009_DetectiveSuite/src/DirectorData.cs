namespace DetectiveSuite
{
    /// <summary>
    /// This class is used for binding the row in the UI view to a row in the Model.  In MVVM speak this is the "ViewModel".
    /// Whenever we add/remove/update a row in the display we do it by way of the collection of instances of this
    /// class.
    /// </summary>
    public class DirectorData
    {
        /// <summary>
        /// Values are set only in the constructor, and no change notification is raised, so the
        /// rows show fixed data.
        /// </summary>
        private string hostname_ = "";
        private string ip_ = "";
        /// <summary>
        /// This flag decides whether Remove is enabled for the row. SSDP entries always pass false.
        /// </summary>
        private bool manualEntry_;      // true if this entry was added by the user rather than discovered via SSDP

        /// <summary>
        /// Readonly getter for the Hostname
        /// </summary>
        public string Hostname
        {
            get
            {
                return hostname_;
            }
        }

        /// <summary>
        /// Readonly property for the IP of the director
        /// </summary>
        public string IP
        {
            get
            {
                return ip_;
            }
        }

        /// <summary>
        /// Readonly property for if this was a manually entered item (true) or
        /// an item discovered via SSPD (false).
        /// </summary>
        public bool ManualEntry
        {
            get
            {
                return manualEntry_;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Hostname">Hostname of the director</param>
        /// <param name="IP">IP address of the director</param>
        /// <param name="IsManual">True if this was a manually entered item</param>
        public DirectorData(string Hostname, string IP, bool IsManual)
        {
            // Hostname is the de-duplication key in ChooseDirector. For SSDP entries it holds the
            // uuid.
            hostname_ = Hostname;
            ip_ = IP;
            manualEntry_ = IsManual;
        }
    }
}
