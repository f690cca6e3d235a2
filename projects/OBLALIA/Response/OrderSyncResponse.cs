/*
 * Maps an order sync reply by Newtonsoft property names: "success" and "result" as strings, and a
 * nested "error_response" object holding an error code and message.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class OrderSyncResponse : PDDResponse
    {
        
        [JsonProperty(PropertyName = "success")]
        public string Success { set; get; }

        [JsonProperty(PropertyName = "result")]
        public string SyncResult { set; get; }

        [JsonProperty(PropertyName = "error_response")]
        public OrderSyncError OrderSyncErrorResponse { set; get; }

        /// <summary>
        /// Has no JsonProperty name, so Newtonsoft matches it to a "Body" key by property name,
        /// ignoring case.
        /// </summary>
        public string Body { set; get; } 

    }

    public class OrderSyncError
    {
        

        /// <summary>
        /// 错误码
        /// </summary>
        [JsonProperty(PropertyName = "error_code")]
        public string ErrorCode { get; set; }

        [JsonProperty(PropertyName = "error_msg")]
        public string ErrorMsg { get; set; }

    }
}
