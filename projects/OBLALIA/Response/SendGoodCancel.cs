/*
 * Maps the cancel-shipment reply, which nests rdc_pddgenius_sendgoods_cancel_response, result and
 * result_data before reaching refund_id.
 */
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OBLALIA.Response
{
    /// <summary>
    /// 取消订单发货返回类
    /// </summary>
    public class SendGoodCancelResponse : PDDResponse
    {
        [JsonProperty("rdc_pddgenius_sendgoods_cancel_response")]
        public SendCancelResponse Response { get; set; }

        public string Body { get; set; }
       
    }
    public class SendCancelResponse
    {
        [JsonProperty("result")]
        public SendCancelResult Result { get; set; }
        
    }
    public class SendCancelResult
    {
        [JsonProperty("result_data")]
        public SendCancelResultData ResultData { get; set; }
      
    }
    public class SendCancelResultData
    {
        /// <summary>
        /// Each nested property stays null when its JSON key is absent, so reading RefundId needs a
        /// null check at every level above it.
        /// </summary>
        [JsonProperty("refund_id")]
        public string RefundId { get; set; }
     
    }
}
