/*
 * Wraps the seller profile, with the JSON key data read into UserMessage.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenUserSellerGetResponse : KSResponse
    {

        /// <summary>
        /// data
        /// </summary>
        [JsonProperty("data")]
        public UserMessage data { get; set; }

    }
}
