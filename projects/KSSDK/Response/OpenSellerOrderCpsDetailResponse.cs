/*
 * Wraps the detail of one CPS order, read from the JSON key data into orderInfoList.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderCpsDetailResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public orderInfoList data { get; set; }

    }
}
