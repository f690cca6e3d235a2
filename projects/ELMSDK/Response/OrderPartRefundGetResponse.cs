/*
 * Reply for the part-refund query, binding the JSON body member to OrderPartRefundGetBody.
 */
using ELMSDK.Common;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace ELMSDK.Response
{
    public class OrderPartRefundGetResponse : ELMResponse
    {
        [JsonProperty("body")]
        public OrderPartRefundGetBody body { get; set; }
    }
}
