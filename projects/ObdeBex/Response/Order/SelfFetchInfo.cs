/*
 * Holds one self-pickup point's details as read from JSON by Json.NET, each property bound to its
 * snake_case key through JsonProperty; every value, flag-like ones such as is_super_store
 * included, is kept as a string.
 */
namespace ObdeBex.Response.Order
{
    using Newtonsoft.Json;
    public class SelfFetchInfo
    {
        [JsonProperty("address_detail")]
        public string AddressDetail { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("is_optional_self_fetch_time")]
        public string IsOptionalSelfFetchTime { get; set; }

        [JsonProperty("is_super_store")]
        public string IsSuperStore { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("province")]
        public string Province { get; set; }

        /// <summary>
        /// The pickup point's phone number, under the JSON key "tel".
        /// </summary>
        [JsonProperty("tel")]
        public string Tel { get; set; }

        /// <summary>
        /// Unlike its siblings this property starts lowercase, so callers write userTime.
        /// </summary>
        [JsonProperty("user_time")]
        public string userTime { get; set; }
    }
}
