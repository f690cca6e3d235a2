/*
 * Reads the reply's JSON "result" field into a GetMobileListResult, on top of the common
 * JdResponse fields.
 */
using BeltaRel.domain.order;
using Newtonsoft.Json;

namespace BeltaRel.response.order
{
    /// <summary>
    /// OrderGetMobileListResponse.
    /// </summary>
    public class OrderGetMobileListResponse : JdResponse
    {
        [JsonProperty("result")]
        public GetMobileListResult result { get; set; }

    }

}
