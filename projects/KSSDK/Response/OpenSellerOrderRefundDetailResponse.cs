/*
 * Wraps one refund, with the JSON key data read into a RefundDetial object.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderRefundDetailResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public RefundDetial data { get; set; }

    }
}
