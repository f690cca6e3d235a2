/*
 * Wraps one page of seller orders, with the JSON key data read into Data.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderPcursorListResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public KSSDK.Response.Data Data { get; set; }

    }
}
