/*
 * Maps the reply to a waybill cancellation, whose only field is cancel_result, kept as a string.
 */
using OBLALIA;

namespace OBLALIA.Response.dzmd
{
    /// <summary>
    /// 三方取消面单 返回数据
    /// </summary>
    public class PddWaybillCancelResponse : PDDResponse
    {
        /// <summary>
        /// 取消结果
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pdd_waybill_cancel_response")]
        public pdd_waybill_cancel_response Response
        {
            // Null when the reply has no pdd_waybill_cancel_response object.
            get;
            set;
        }

    }


    public class pdd_waybill_cancel_response
    {
        [Newtonsoft.Json.JsonPropertyAttribute("cancel_result")]
        public string cancel_result
        {
            get;
            set;
        }

    }
}
