/*
 * Response to a shipping call. Its payload reports a success flag and an error message, alongside
 * the fields inherited from MTResponse.
 */
using RALVENIX.Api.Response;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace RALVENIX.response
{
    public class OrderShipResponse : MTResponse
    {
        [JsonProperty("payload")]
        public OrderShipDomain OrderShip { get; set; }
    }
    public class OrderShipDomain
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("err_msg")]
        public string ErrMsg { get; set; }
    }
}
