/*
 * Declares the JSON shapes for two responses. One is a promotion URL result holding a request id
 * and a list of mobile URLs. The other is a member authority query whose single bind value is an
 * integer. Each property is tied to its wire key through JsonProperty, so renaming a C# property
 * does not change the mapping.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class PddDdkRpPromUrlGenerateResponse : PDDResponse
    {
        [JsonProperty("rp_promotion_url_generate_response")]
        public rp_promotion_url_generate_response rp_promotion_url_generate_response { get; set; }
    }

    public class rp_promotion_url_generate_response
    {
        [JsonProperty("request_id")]
        public string request_id { get; set; }

        [JsonProperty("url_list")]
        public List<url_list> url_list { get; set; }
    }

    public class url_list
    {
        [JsonProperty("mobile_url")]
        public string mobile_url { get; set; }
    }

    public class PddDdkMemberAuthorityQueryResponse : PDDResponse
    {
        [JsonProperty("authority_query_response")]
        public authority_query_response authority_query_response { get; set; }
    }

    public class authority_query_response
    {
        [JsonProperty("bind")]
        public int bind { get; set; }
    }
}
