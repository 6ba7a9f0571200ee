/*
 * One page of customer search results, with the limit, offset and total count as integers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Quasario.RemoteAccessService.Models
{
    public class CustomerSearchResult
    {
        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("offset")]
        public int Offset { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

        /// <summary>
        /// The item entries are read through SingleOrArrayJsonConverter rather than the default
        /// list handling.
        /// </summary>
        [JsonProperty("item")]
        [JsonConverter(typeof(SingleOrArrayJsonConverter<Customer>))]
        public List<Customer> Results { get; set; }
    }
}
