/*
 * Maps the JSON of a token refresh response. The wrapper key holds the new access and refresh
 * tokens, owner fields, several expiry pairs and the scope list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class PddPopAuthTokenRefreshResponse:PDDResponse
    {
        [JsonProperty("pop_auth_token_refresh_response")]
        public pop_auth_token_refresh_response Response { get; set; }
    }

    public class pop_auth_token_refresh_response
    {
        /// <summary>
        /// Every scalar in this class is a string, and a key missing from the JSON leaves its
        /// property null.
        /// </summary>
        [JsonProperty("access_token")]
        public string access_token { get; set; }

        /// <summary>
        /// Each expiry comes as an _at and _in pair, both kept as strings, so any time arithmetic
        /// needs parsing by the caller.
        /// </summary>
        [JsonProperty("expires_at")]
        public string expires_at { get; set; }

        [JsonProperty("expires_in")]
        public string expires_in { get; set; }

        [JsonProperty("owner_id")]
        public string owner_id { get; set; }

        [JsonProperty("owner_name")]
        public string owner_name { get; set; }

        [JsonProperty("r1_expires_at")]
        public string r1_expires_at { get; set; }

        [JsonProperty("r1_expires_in")]
        public string r1_expires_in { get; set; }

        [JsonProperty("r2_expires_at")]
        public string r2_expires_at { get; set; }

        [JsonProperty("r2_expires_in")]
        public string r2_expires_in { get; set; }

        [JsonProperty("refresh_token")]
        public string refresh_token { get; set; }

        [JsonProperty("refresh_token_expires_at")]
        public string refresh_token_expires_at { get; set; }

        [JsonProperty("refresh_token_expires_in")]
        public string refresh_token_expires_in { get; set; }

        [JsonProperty("w1_expires_at")]
        public string w1_expires_at { get; set; }

        [JsonProperty("w1_expires_in")]
        public string w1_expires_in { get; set; }

        [JsonProperty("w2_expires_at")]
        public string w2_expires_at { get; set; }

        [JsonProperty("w2_expires_in")]
        public string w2_expires_in { get; set; }

        /// <summary>
        /// Scope names as a list of strings; null when the key is absent.
        /// </summary>
        [JsonProperty("scope")]
        public IList<string> scope { get; set; }
    }
}
