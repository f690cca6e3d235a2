/*
 * Wraps one page of service-market orders, read from the JSON key data into
 * serviceMarketOrderListData.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenServiceMarketOrderListResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public serviceMarketOrderListData Data { get; set; }

    }
}
