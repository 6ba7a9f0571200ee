using Newtonsoft.Json;

namespace Quasario.RemoteAccess.UIv2
{
    /// <summary>
    /// How the remote accounts window was left: the chosen tab and each list's layout
    /// (ObjectListView.SaveState), kept in the remote account store.
    /// </summary>
    public class FormState
    {
        [JsonProperty("selectedTabIndex")]
        public int SelectedTabIndex { get; set; }

        [JsonProperty("lookupTable", NullValueHandling = NullValueHandling.Ignore)]
        public byte[] LookupTable { get; set; }

        [JsonProperty("recentTable", NullValueHandling = NullValueHandling.Ignore)]
        public byte[] RecentTable { get; set; }

        [JsonProperty("favoritesTable", NullValueHandling = NullValueHandling.Ignore)]
        public byte[] FavoritesTable { get; set; }
    }
}
