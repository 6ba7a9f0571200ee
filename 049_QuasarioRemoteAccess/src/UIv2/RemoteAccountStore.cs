/*
 * Holds the saved recent and favorite remote accounts plus optional form state for
 * Newtonsoft.Json. Reading fails without "recent" or "favorites", and a null state is left out
 * when writing.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess.UIv2
{
    public class RemoteAccountStore
    {
        [JsonProperty("recent", Required = Required.Always)]
        public ObservableCollection<Customer> Recent { get; set; }

        [JsonProperty("favorites", Required = Required.Always)]
        public ObservableCollection<Customer> Favorites { get; set; }

        [JsonProperty("state", NullValueHandling = NullValueHandling.Ignore)]
        public FormState State { get; set; }

        /// <summary>
        /// A new store starts with empty, non-null lists.
        /// </summary>
        public RemoteAccountStore()
        {
            Recent = new ObservableCollection<Customer>();
            Favorites = new ObservableCollection<Customer>();
        }
    }
}
