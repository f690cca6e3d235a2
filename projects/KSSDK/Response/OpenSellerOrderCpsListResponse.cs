/*
 * Wraps one page of CPS orders, where the JSON key data becomes a CpsData.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderCpsListResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public CpsData Data { get; set; }

    }
}
