/*
 * Wraps a buyer's service status, where the JSON key data fills a buyerServiceInfo.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenServiceMarketBuyerServiceInfoResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public buyerServiceInfo Data { get; set; }

    }
}
