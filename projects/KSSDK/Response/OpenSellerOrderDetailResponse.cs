/*
 * Wraps the detail of one order, with the JSON data object read into orderInfoList.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderDetailResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public KSSDK.Response.orderInfoList Data { get; set; }

    }
}
