/*
 * Maps the waybill cancel reply, reading return_result under pdd_fds_waybill_cancel_response as a
 * bool.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response.fds
{
    public class FdsWaybillCancelResponse : PDDResponse
    {
        /// <summary>
        /// 响应body
        /// </summary>
        [JsonProperty("pdd_fds_waybill_cancel_response")]
        public fdsWaybill Response { get; set; }
    }

    public class fdsWaybill
    {
        [JsonProperty("return_result")]
        public bool returnResult { get; set; }
    }
}
