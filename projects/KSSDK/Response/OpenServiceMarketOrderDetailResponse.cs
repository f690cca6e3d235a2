/*
 * Wraps one service-market order, with the JSON data object read into serviceMarketOrderInfo.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenServiceMarketOrderDetailResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public serviceMarketOrderInfo Data { get; set; }

    }
}
