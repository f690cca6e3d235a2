/*
 * Maps the response's "data" JSON member onto a UnidInfo object.
 */
using CaldeRel.Response;
using Newtonsoft.Json;

namespace CaldeRel.Response
{
    public class UnidGetResponse : MResponse
    {
        [JsonProperty("data")]
        public Domain.UnidInfo UnidInfo { get; set; }
    }
}
