/*
 * Holds the parsed reply of a batch after-sale status check for orders, adding the check result
 * and a raw body string on top of BaseResponse.
 */
using Newtonsoft.Json;

namespace OBLALIA
{
    /// <summary>
    /// 批量检验订单售后状态（拼多多新接口） 请求返回值
    /// </summary>
    public class CheckOrdersAfterSaleNewResponse : BaseResponse
    {
        /// <summary>
        /// Backs Response and is filled from the JSON key refund_status_check_response; it stays
        /// null when that key is absent.
        /// </summary>
        private RefundStatusCheckResponse refund_status_check_response;
        /// <summary>
        /// Backs Body, which has no JsonProperty, so Json.NET binds it by the property name.
        /// </summary>
        private string body;

        ///<summary>
        ///售后状态检验返回结果
        ///</summary>
        [JsonProperty("refund_status_check_response")]
        public RefundStatusCheckResponse Response { get => refund_status_check_response; set => refund_status_check_response = value; }
        /// <summary>
        /// 订单信息如下，没有数据时则不返默认空；
        /// </summary>
        public string Body { get => body; set => body = value; }

    }

}
