/*
 * Describes an RF network broadcast driver to its host. The wizard shows a single information
 * page. Saving the configuration first registers a fixed media_type capability and then hands the
 * writer to the base class. Two read-only properties take their values from stored capabilities
 * and fall back to defaults when a capability is missing.
 */
using Quasario.Common.Driver.WizardPages;
using Quasario.Designer.Interfaces;

namespace rf_network
{
    /// <summary>
    /// This is the default driver class that bridges communication and UI between Composer and the driver.
    /// </summary>
    public class Driver : Quasario.Common.Driver.ProxyProtocolBase, IBroadcastDriver
    {
        public Driver() : base("100028", "rf_network") { }

        /// <summary>
        /// The member name becomes the capability key text "media_type" through ToString.
        /// </summary>
        private enum Capability { media_type }

        protected override System.Windows.Forms.Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("RF Network");

            wizard.AddPage(new InfoWizardPage(this, "Information"));
            return wizard;
        }

        protected override void OnSaveConfigData(System.Xml.XmlWriter writer)
        {
            // This value is stored as a string, so the capability holds "8".
            int value = 8;

            // The capability is added on every save, before the base class writes its data.
            AddCapability(Capability.media_type.ToString(), value.ToString());
            base.OnSaveConfigData(writer);
        }

        protected override void OnLoadConfigData(System.Xml.XmlNode node)
        {
            // Loading adds nothing of its own and relies entirely on the base class.
            base.OnLoadConfigData(node);
        }

        public bool AudioOnlyDefault
        {
            get
            {
                // The property returns false when no "audio_only_default" capability exists.
                bool audio_only_default = false;

                if (HasCapability("audio_only_default"))
                {
                    // bool.Parse accepts only "true" or "false", ignoring case, and throws
                    // FormatException for any other text.
                    audio_only_default = bool.Parse(GetCapability("audio_only_default"));
                }

                return audio_only_default;
            }
        }

        /// <returns>Returns the type of broadcast search to be performed for RF.</returns>
        public string BroadcastSearchType
        {
            get
            {
                string searchType = GetCapability("broadcast_search_type");

                // With no stored capability, the driver Name is matched exactly and
                // case-sensitively. For example, both "AM/FM Radio" and "FM Radio" give "FM".
                if (searchType == null)
                {
                    if (Name == "AM/FM Radio")
                        searchType = "FM";

                    else if (Name == "FM Radio")
                        searchType = "FM";

                    else if (Name == "AM Radio")
                        searchType = "AM";

                    else if (Name == "Cable TV")
                        searchType = "CABLE";

                    else if (Name == "DirecTV")
                        searchType = "DIRECTV";

                    else if (Name == "Dish Network")
                        searchType = "DISH";

                    else if (Name == "XM Radio")
                        searchType = "XM";

                    else if (Name == "Sirius Audio")
                        searchType = "SIRIUS";

                    else if (Name == "UHF/VHF")
                        searchType = "OFF_AIR_BROADCAST";

                    else if (Name == "Sky Network")
                        searchType = "SATELLITE_VIDEO";

                    else if (Name == "Star Network")
                        searchType = "SATELLITE_VIDEO";

                    else if (Name == "USDTV")
                        searchType = "OFF_AIR_BROADCAST";

                    else if (Name == "Voom Network")
                        searchType = "SATELLITE_VIDEO";
                }

                // Returns null when the capability is missing and Name matches none of the listed
                // names.
                return searchType;
            }
        }
    }
}
